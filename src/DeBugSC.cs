/*
 * Holds test values set in the inspector and copies them into JiNengZTSC's static fields when
 * Space is pressed, overwriting the values the game holds at that moment.
 */
using UnityEngine;

public class DeBugSC : MonoBehaviour
{
    private void Awake()
    {
        
    }
    [Header("人物类型参数")]
    public int 总分数;
    /// <summary>
    /// Range only limits the inspector slider; the value is copied unchanged.
    /// </summary>
    [Range(1, 999)]
    public int 人物当前HP;
    [Range(1, 999)]
    public int 人物最大HP;
    public int 金币数量;
    public int 金币爆率;
    [Header("吸血被动开关")]
    public bool 被动_吸血;
    [Range(1, 100)]
    public int 吸血概率;
    public bool 被动_电磁炮;
    [Range(1, 100)]
    public int 电磁炮概率;
    public bool 被动_电;
    [Range(1, 100)]
    public int 电概率;
    [Header("负面BUFF开关")]
    public bool debuff_反转;
    public bool debuff_黑暗;
    public bool debuff_旋转;
    [Header("小兵伤害")]
    public int 小兵伤害;
    [Header("负面BUFF开关")]
    [Range(-1, 6)]
    public int Info索引;
    /// <summary>
    /// GetKeyDown is true only on the frame Space goes down, so holding the key copies once. Values
    /// edited later apply on the next press.
    /// </summary>
    private void ShiTiao()
    {
        if (Input.GetKeyDown(KeyCode.Space))
        {
                JiNengZTSC.ZongJiFen = 总分数;
                JiNengZTSC.PlayerHpMXA = 人物最大HP;
                JiNengZTSC.PlayerHp = 人物当前HP;
                JiNengZTSC.JinBiBaoLv = 金币爆率;
                JiNengZTSC.JinBiShuLiang = 金币数量;
                JiNengZTSC.XiXueGailv = 吸血概率;
                JiNengZTSC.DianGaiLv = 电概率;
                JiNengZTSC.DianCiPaoGaiLv = 电磁炮概率;
                JiNengZTSC.BDJN_xixuebool = 被动_吸血;
                JiNengZTSC.BDJN_diancipaobool = 被动_电磁炮;
                JiNengZTSC.BDJN_dianbool = 被动_电;
                JiNengZTSC.IsFanXiang = debuff_反转;
                JiNengZTSC.IsGuanDeng = debuff_黑暗;
                JiNengZTSC.IsXuanZhuan = debuff_旋转;
                JiNengZTSC.XiaoBinShangHai = 小兵伤害;
                JiNengZTSC.InfoIndex = Info索引;
        }
        
    }

    void Update()
    {
        ShiTiao();
    }
}
