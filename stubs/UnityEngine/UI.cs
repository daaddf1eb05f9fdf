// Stand-in for Unity's UI, event and scene namespaces: the members the game's scripts call. It draws
// nothing; the host fills a VertexHelper and sends the events.
using System;
using System.Collections.Generic;

namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        public string text = "";
        public Color color = Color.white;
    }

    public class Image : Behaviour
    {
        public Sprite sprite;
    }

    public class Button : Behaviour
    {
        public ButtonClickedEvent onClick = new ButtonClickedEvent();

        public class ButtonClickedEvent
        {
            private List<Action> listeners = new List<Action>();

            public void AddListener(Action call)
            {
                listeners.Add(call);
            }

            public void Invoke()
            {
                listeners.ForEach(call => call());
            }
        }
    }

    public class Scrollbar : Behaviour
    {
        /// <summary>
        /// A plain field in this stub, so any float is kept as set and no event is raised. Unity's
        /// Scrollbar instead clamps value to 0..1 and raises onValueChanged when it changes.
        /// </summary>
        public float value;
    }

    public class ScrollRect : Behaviour
    {
    }

    public struct UIVertex
    {
        public Vector3 position;
    }

    /// <summary>
    /// Holds quads of 4 vertices; the stream gives each quad as 6 vertices: 0, 1, 2, 2, 3, 0.
    /// </summary>
    public class VertexHelper
    {
        private List<UIVertex> vertices = new List<UIVertex>();
        private List<int> indices = new List<int>();

        public int currentVertCount => vertices.Count;
        public int currentIndexCount => indices.Count;

        public void AddUIVertexQuad(UIVertex[] verts)
        {
            int start = vertices.Count;
            vertices.AddRange(verts);
            foreach (int i in new[] { 0, 1, 2, 2, 3, 0 })
            {
                indices.Add(start + i);
            }
        }

        public void SetUIVertex(UIVertex vertex, int i)
        {
            vertices[i] = vertex;
        }

        public void GetUIVertexStream(List<UIVertex> stream)
        {
            stream.Clear();
            indices.ForEach(i => stream.Add(vertices[i]));
        }
    }

    public abstract class BaseMeshEffect : MonoBehaviour
    {
        public virtual bool IsActive()
        {
            return isActiveAndEnabled;
        }

        public abstract void ModifyMesh(VertexHelper vh);
    }
}

namespace UnityEngine.EventSystems
{
    public class PointerEventData
    {
    }

    public interface IPointerDownHandler
    {
        void OnPointerDown(PointerEventData eventData);
    }

    public interface IPointerUpHandler
    {
        void OnPointerUp(PointerEventData eventData);
    }

    public interface IPointerExitHandler
    {
        void OnPointerExit(PointerEventData eventData);
    }

    public interface IEndDragHandler
    {
        void OnEndDrag(PointerEventData eventData);
    }
}

namespace UnityEngine.SceneManagement
{
    // The scripts only name this namespace; the host loads the scene.
    public static class SceneManager
    {
    }
}
