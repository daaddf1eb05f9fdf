/*
 * When a drag on the list ends with the scrollbar at or below 0, it calls
 * rankingsDlg.WorldRankings().
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

/*
 * 排行榜中的滑动
 */
public class RankingsScrollView : MonoBehaviour,IEndDragHandler
{
    public RankingsDlg rankingsDlg;
    //滚动条
    public Scrollbar bar;
    
    //滚动区域
    public ScrollRect scrollRect;
    public void OnEndDrag(PointerEventData eventData)
    {
        if (bar.value <= 0)
        {
            rankingsDlg.WorldRankings();
        }
        
    }
}
