/*
 * On pointer down, plays the main dialog's LogoHide animation and, once it stops playing, switches
 * the UI to the running dialog; pointer up and exit do nothing.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
public class OnButtonPressed : MonoBehaviour, IPointerDownHandler, IPointerUpHandler,IPointerExitHandler
{
    // Update is called once per frame
    void Update()
    {
       
    }
    public void OnPointerDown(PointerEventData eventData)
    {
        MainDlg._instance.logoAnim.Play("LogoHide");
        // AnimListener polls once per frame, so the dialog switch waits for LogoHide to end; each
        // press starts its own listener.
        StartCoroutine( UI._instance.AnimListener(MainDlg._instance.logoAnim,"LogoHide", () =>
        {
            btnBack();
        }));
    }
    public void OnPointerUp(PointerEventData eventData)
    {
       
    }
    public void OnPointerExit(PointerEventData eventData)
    {
   
    }

    private void btnBack()
    {
        UI._instance.ShowDlg(DlgId.RunIngDlg);
    }

   
}
