/*
 * Widens letter spacing in a UI Text by shifting mesh vertices to the right. The text is split at
 * newlines and Line maps each line to a range of six stream vertices per character. Within a line,
 * each character's vertices move by _textSpacing times its position in that line. Moved vertices
 * are written back from the six-vertex triangle stream into the four-vertex quad buffer.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using UnityEngine.EventSystems;

public class Line
{
    private int _startVertexIndex;
    private int _endVertexIndex;
    private int _vertexCount;

    public Line(int startVertexIndex, int length)
    {
        _startVertexIndex = startVertexIndex;
        // Each character is two triangles, six stream vertices: a 3-character line starting at 12
        // covers indices 12 to 29.
        _endVertexIndex = length * 6 - 1 + startVertexIndex;
        _vertexCount = length * 6;
    }
    //Start Vertex Index
    public int StartVertexIndex
    {
        get { return _startVertexIndex; }
    }
    //Last Vertex Index
    public int EndVertexIndex
    {
        get { return _endVertexIndex; }
    }
    //Length
    public int VertexCount
    {
        get { return _vertexCount; }
    }
}

/// <summary>
/// Text spacing.
/// </summary>
[AddComponentMenu("UI/Effects/TextSpacing")]
public class TextSpacing : BaseMeshEffect
{

    // Text间隔
    public float _textSpacing = 1;

    /// <summary>
    /// Modifies the mesh.
    /// </summary>
    public override void ModifyMesh(VertexHelper vh)
    {
        if (!IsActive() || vh.currentVertCount == 0)
        {
            return;
        }

        // 获取Text组件
        var text = GetComponent<Text>();
        if (text == null)
        {
            Debug.LogError("Missing Text component");
            return;
        }

        // 改变Vertex位置让Text拉伸
        List<UIVertex> vertexs = new List<UIVertex>();
        vh.GetUIVertexStream(vertexs);
        // 获取TextVertex的长度
        int current = vh.currentIndexCount;

        // Text间隔
        UIVertex vt;

        // 根据\n把Text分行
        // 总共多少行，buff多大，初始值是长度设足，根据换行变化位置
        var lines = text.text.Split('\n');
        Line[] moreLines = new Line[lines.Length];

        // 记录每一行第一个Vertex的Index，记录每一行的Vertex总数
        for (int j = 0; j < moreLines.Length; j++)
        {
            if (j == 0)
            {//从第1行开始，每一行的长度(length)是(这又一行的Text长度 + 1) * 6，减1是从0开始，减起点是最近一行的值加1
                // Every line except the last counts one extra character for its newline; the last
                // line has none.
                moreLines[j] = new Line(0, lines[j].Length + 1);
            }
            else if (j > 0 && j < moreLines.Length - 1)
            {
                moreLines[j] = new Line(moreLines[j - 1].EndVertexIndex + 1, lines[j].Length + 1);
            }
            else
            {
                moreLines[j] = new Line(moreLines[j - 1].EndVertexIndex + 1, lines[j].Length);
            }

        }

        for (int m = 0; m < moreLines.Length; m++)
        {
            // i 代表开始Vertex的Index
            for (int i = moreLines[m].StartVertexIndex + 6; i <= moreLines[m].EndVertexIndex; i++)
            {
                // Guards against the character-based count running past the generated stream.
                if (i < 0 || i >= vertexs.Count)
                {
                    continue;
                }

                vt = vertexs[i];
                vt.position += new Vector3(_textSpacing * ((i - moreLines[m].StartVertexIndex) / 6), 0, 0);
                vertexs[i] = vt;

                // A quad's stream vertices 0,1,2 and 3,4,5 are its corners 0,1,2 and 2,3,0, so
                // writing offsets 0 to 2 and 4 updates each corner once: stream index 10 is quad
                // 1, offset 4, written to corner 1*4+3 = 7.
                var mod = i % 6;
                if (mod <= 2)
                {
                    var w1index = i / 6 * 4 + mod;
                    vh.SetUIVertex(vt, w1index);
                }

                if (mod == 4)
                {
                    var w1 = i / 6 * 4 + mod - 1;
                    vh.SetUIVertex(vt, w1);
                }
            }
        }
    }
}
