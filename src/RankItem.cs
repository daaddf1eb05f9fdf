/*
 * Fills one leaderboard row from rankData: the rank shown one-based, the name, the score, an
 * avatar sprite picked by index, a color for the top three, and a background when the row matches
 * the player's saved rank.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class RankItem : MonoBehaviour
{
    [Header("头像的图片")]
    public List<Sprite> AvatarImage;

    [Header("排名")]
    public Text RankIndex;
    [Header("头像")]
    public Image AvatarID;
    [Header("名字")]
    public Text NickName;
    [Header("分数")]
    public Text Score;
    [Header("字的颜色值")]
    public List<Color> textColor;

    [Header("当排行里面有自己的时候才显示背景")]
    public GameObject Bg;

    public int myrankIndex;

    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    public void InitInfo(rankData data, int _RankIndex)
    {
        // rankIndex is zero-based text, so "0" displays as 1; text that isn't a number makes
        // int.Parse throw.
        RankIndex.text = (int.Parse(data.rankIndex) + 1).ToString();
        NickName.text = data.userName;
        Score.text = data.score.ToString();
        // avatarUrl is parsed as a sprite index; values up to 5 pick a sprite and larger ones keep
        // the current sprite, so AvatarImage needs entries 0 to 5.
        if (int.Parse(data.avatarUrl) <= 5)
        {
            AvatarID.sprite = AvatarImage[int.Parse(data.avatarUrl)];
        }
        //字的颜色判断
        Color _color = textColor[3];
        // Ranks 1 to 3 use textColor[0] to [2]; any other rank keeps textColor[3], so the list
        // needs four colors.
        switch (int.Parse(data.rankIndex) + 1)
        {
            case 1:
                _color = textColor[0];
                break;
            case 2:
                _color = textColor[1];
                break;
            case 3:
                _color = textColor[2];
                break;
        }
        RankIndex.color = _color;
        NickName.color = _color;
        Score.color = _color;
        //判断自己排名 判断背景
        myrankIndex = int.Parse(GameData.Instance.GetString("myrankIndex"));
        // _RankIndex is one-based and the saved myrankIndex is zero-based: a saved "4" highlights
        // the row passed 5.
        if (myrankIndex + 1 == _RankIndex)
        {
            Bg.SetActive(true);
        }
        else
        {
            Bg.SetActive(false);
        }
    }
}
