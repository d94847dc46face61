/*
 * Rolls a random dropped sword and shows its stats in the shared drop popup. ChuShiHua is the
 * entry point and runs from Start. It resets the stat arrays, finds the popup's images and texts
 * by scene path, and rolls the extra stat lines into two parallel lists. It then picks blade and
 * hilt sprites, and UItongbu combines the lists with two base rolls into attack and knockback
 * totals for the popup. An object named DiaoLuo2 skips the sprite renderers, so its sprites never
 * change and XiaoHui leaves it in place.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class DiaoLuoWu : MonoBehaviour
{
    public Sprite[] Jianshen;
    public Sprite[] Jianbing;

    SpriteRenderer JianshenRend;
    SpriteRenderer JianbingRend;
    //记录附加属性条数
    int CiTiaoShu;
    //记录剑的攻击力，0为最终，1为基础攻击力，2为附加属性攻击力；
    public int[] JianZGongjili= new int[3];
    /// <summary>
    /// Same layout as JianZGongjili, for knockback: index 0 is the total, 1 the base roll, 2 the
    /// sum of knockback extra lines.
    /// </summary>
    public int[] JianZJituili= new int[3];
    //存储附加属性数据
    int[] CItiaoShuJu;
    /// <summary>
    /// Pool of extra-line names, drawn uniformly with repeats allowed; UItongbu adds only the first
    /// two names into the sword totals, and the rest are shown but never summed.
    /// </summary>
    string[] CItiaoMingCheng=new string[]{"攻击：","击退：","吸血：","光波：","电光："};
    //UI图片
    Image JianshenRendUI;
    Image JianbingRendUI;
    //UI攻击力
    Text gongjishuzhiUI;
    Text jituishuzhiUI;
    //UI附加属性
    public Text[] FJText;
    public Text[] FJshuzhiText;
    //附加属性的名称
    List<string> citiaomzLIST=new List<string>();
    //附加属性的数值
    List<int> citiaosjLIST=new List<int>();
    //弹出ui
    GameObject tanchuUI;
    public Text[] FuJiaText;
    public Text[] FuJiashuzhiText;

    // Start is called before the first frame update

    //攻击力与击退力
    public void ChuShiHua()
    {
        // Fresh arrays are needed because UItongbu adds into indices 0 and 2 with +=; rerunning
        // ChuShiHua on the old arrays would stack the previous roll onto the new one.
        JianZGongjili = new int[3];
        JianZJituili = new int[3];
        //弹出ui
        tanchuUI=GameObject.Find("Canvas/DiaoLuoTanChu");
        //剑
        if(this.gameObject.name!="DiaoLuo2"){
        JianshenRend=transform.Find("DiaoLuoJS").GetComponent<SpriteRenderer>();
        JianbingRend=transform.Find("DiaoLuoJB").GetComponent<SpriteRenderer>();
        }
        JianshenRendUI=GameObject.Find("Canvas/DiaoLuoTanChu/JianShenIM").GetComponent<Image>();
        JianbingRendUI=GameObject.Find("Canvas/DiaoLuoTanChu/JianShenIM/JianBingIM").GetComponent<Image>();
        //剑属性
        gongjishuzhiUI=GameObject.Find("Canvas/DiaoLuoTanChu/SXText/ZGJshuzhi").GetComponent<Text>();
        jituishuzhiUI=GameObject.Find("Canvas/DiaoLuoTanChu/SXText/ZJTshuzhi").GetComponent<Text>();
        // Slot i maps to FJText(i+1) and its child FJshuzhi(i+1); for example i=0 finds
        // SXText/FJText1/FJshuzhi1.
        for(int i=0;i<5;i++){
            FJText[i] = GameObject.Find("Canvas/DiaoLuoTanChu/SXText/FJText"+(i+1).ToString()).GetComponent<Text>();
            FJshuzhiText[i]= GameObject.Find("Canvas/DiaoLuoTanChu/SXText/FJText"+(i+1).ToString()+"/FJshuzhi"+(i+1).ToString()).GetComponent<Text>();
        }

        //附加属性数据生成
        FuJiaShuXingSuiJi();
        // The extra lines are rolled before the UI sync below, which reads CiTiaoShu and both
        // lists; the sprite choice does not depend on them.
        Suijijian();
        //把数据传到UI
        UItongbu();
    }
    void Start()
    {
        ChuShiHua();
    }

    /// <summary>
    /// Integer Random.Range excludes its maximum, so the indices span 0 to Length-1 and each array
    /// needs at least one sprite. The chosen sprites are copied into the popup images so the popup
    /// matches the object in the world.
    /// </summary>
    void Suijijian()
    {
        if(this.gameObject.name!="DiaoLuo2"){
        JianshenRend.sprite=Jianshen[Random.Range(0,Jianshen.Length)];
        JianbingRend.sprite=Jianbing[Random.Range(0,Jianbing.Length)];
                                //UI
        JianshenRendUI.sprite=JianshenRend.sprite;
        JianbingRendUI.sprite=JianbingRend.sprite;
        }
    }
    /// <summary>
    /// Rolls a base stat from a tiered table on a 0–99 roll: 31–99 gives 1, 16–30 gives 2, 9–15
    /// gives 3, 4–8 gives 4, 1–3 gives 5–8 and 0 gives 6–10. With QuFenGJ false, a second 0–99 roll
    /// scales it: below 20 unchanged, 20–69 doubled, 70–87 tripled, 88–94 times 4, 95–97 times 5,
    /// 98–99 plus 40. Example: a first roll of 12 gives 3, and a second roll of 75 makes it 9.
    /// </summary>
    int Shuxingshuji(bool QuFenGJ)
    {
        int SXZ=1;
        int sj=Random.Range(0,100);
        if(sj>30){
            // Integer Random.Range excludes the upper bound, so Range(1,2) always returns 1; the
            // other one-value tiers work the same way.
            SXZ= Random.Range(1,2);
        }else if(sj>15 &&sj<=30){
            SXZ= Random.Range(2,3);
        }
        else if(sj>8 &&sj<=15){
            SXZ= Random.Range(3,4);
        }
        else if(sj>3 &&sj<=8){
            SXZ= Random.Range(4,5);
        }
        else if(sj>0 &&sj<=3){
            SXZ= Random.Range(5,9);
        }
        else if(sj==0)
        {
            SXZ= Random.Range(6,11);
        }
        if(!QuFenGJ){ 
        int SXZJCS=Random.Range(0,100);
        if(SXZJCS<70 && SXZJCS>=20){SXZ*=2;}
        if(SXZJCS<88&& SXZJCS>=70){SXZ*=3;}
        if(SXZJCS<95&& SXZJCS>=88){SXZ*=4;}
        if(SXZJCS<98 && SXZJCS>=95){SXZ*=5;}
        if(SXZJCS>=98){SXZ+=40;}
        if(SXZJCS<20){SXZ=SXZ;}
        }
        return  SXZ;
    }
    //添加随机的附加属性
    void FuJiaShuXingSuiJi()
    {
        // Both lists grow in step, so index i of each describes one extra line; clearing them
        // first stops a reroll from appending to the last drop.
        citiaomzLIST.Clear();
        citiaosjLIST.Clear();
        //附加属性数随机
        if(Random.Range(0,100)>66){
            int SJS=Random.Range(0,100);
            if(SJS<2){
                CiTiaoShu = 5;
                    //条目属性类型
                    //条目属性数值随机
                for(int i=0;i<CiTiaoShu;i++)
                {
                    // Each line draws a name and a value. A roll of 0–1 gives 5–22, 2–7 gives 1–5,
                    // 8–17 gives 1–3, 18–31 gives 1–2, and any other roll gives 1.
                    int sj=Random.Range(0,100);
                    citiaomzLIST.Add(CItiaoMingCheng[Random.Range(0,CItiaoMingCheng.Length)]);
                    if(sj<2){
                        citiaosjLIST.Add(Random.Range(5,23));
                   }else  if(sj>=2 && sj<8){
                        citiaosjLIST.Add(Random.Range(1,6));
                    }else if(sj>=8 && sj<18){
                        citiaosjLIST.Add(Random.Range(1,4));
                    }else if(sj>=18 && sj<32){
                        citiaosjLIST.Add(Random.Range(1,3));
                    }else{
                        citiaosjLIST.Add(1);
                    }

                }
            }
            // These branches repeat the same per-line roll and differ only in how many lines they
            // add.
            if(SJS>=2 && SJS<6){
                CiTiaoShu = 4;
                    //条目属性类型
                    //条目属性数值随机
                for(int i=0;i<CiTiaoShu;i++)
                {
                    int sj=Random.Range(0,100);
                    citiaomzLIST.Add(CItiaoMingCheng[Random.Range(0,CItiaoMingCheng.Length)]);
                    if(sj<2){
                        citiaosjLIST.Add(Random.Range(5,23));
                    }else if(sj>=2 && sj<8){
                        citiaosjLIST.Add(Random.Range(1,6));
                    }else if(sj>=8 && sj<18){
                        citiaosjLIST.Add(Random.Range(1,4));
                    }else if(sj>=18 && sj<32){
                        citiaosjLIST.Add(Random.Range(1,3));
                    }else{
                        citiaosjLIST.Add(1);
                    }

                }
            }
            if(SJS>=6 && SJS<12){
                CiTiaoShu = 3;
                    //条目属性类型
                    //条目属性数值随机
                for(int i=0;i<CiTiaoShu;i++)
                {
                    int sj=Random.Range(0,100);
                    citiaomzLIST.Add(CItiaoMingCheng[Random.Range(0,CItiaoMingCheng.Length)]);
                    if(sj<2){
                        citiaosjLIST.Add(Random.Range(5,23));
                   }else if(sj>=2 && sj<8){
                        citiaosjLIST.Add(Random.Range(1,6));
                    }else if(sj>=8 && sj<18){
                        citiaosjLIST.Add(Random.Range(1,4));
                    }else if(sj>=18 && sj<32){
                        citiaosjLIST.Add(Random.Range(1,3));
                    }else{
                        citiaosjLIST.Add(1);
                    }

                }
            }
            if(SJS>=12 && SJS<22){
                CiTiaoShu = 2;
                    //条目属性类型
                    //条目属性数值随机
                for(int i=0;i<CiTiaoShu;i++)
                {
                    int sj=Random.Range(0,100);
                    citiaomzLIST.Add(CItiaoMingCheng[Random.Range(0,CItiaoMingCheng.Length)]);
                    if(sj<2){
                        citiaosjLIST.Add(Random.Range(5,23));
                    }else if(sj>=2 && sj<8){
                        citiaosjLIST.Add(Random.Range(1,6));
                    }else if(sj>=8 && sj<18){
                        citiaosjLIST.Add(Random.Range(1,4));
                    }else if(sj>=18 && sj<32){
                        citiaosjLIST.Add(Random.Range(1,3));
                    }else{
                        citiaosjLIST.Add(1);
                    }

                }
            }
            if(SJS>=22){
                CiTiaoShu = 1;
                    //条目属性类型
                    //条目属性数值随机
                for(int i=0;i<CiTiaoShu;i++)
                {
                    int sj=Random.Range(0,100);
                    citiaomzLIST.Add(CItiaoMingCheng[Random.Range(0,CItiaoMingCheng.Length)]);
                    if(sj<2){
                        citiaosjLIST.Add(Random.Range(5,23));
                    }else if(sj>=2 && sj<8){
                        citiaosjLIST.Add(Random.Range(1,6));
                    }else if(sj>=8 && sj<18){
                        citiaosjLIST.Add(Random.Range(1,4));
                    }else if(sj>=18 && sj<32){
                        citiaosjLIST.Add(Random.Range(1,3));
                    }else{
                        citiaosjLIST.Add(1);
                    }

                }
            }

        }else{//没有附加属性
            // With no lines, the lists stay empty after the Clear above, and UItongbu shows the
            // placeholder in slot 0.
            CiTiaoShu = 0;
        }
    }
    /// <summary>
    /// Totals are built here. Attack and knockback lines add into index 2, a base roll is assigned
    /// to index 1, and index 0 gets their sum added. The arrays must be freshly reset by ChuShiHua,
    /// because indices 0 and 2 are only ever added to.
    /// </summary>
    void UItongbu()
    {
        //先清空附加属性
        for(int i=0;i<5;i++){
                // All five slots are blanked first, so a drop with fewer lines than the last
                // leaves no old text behind.
                FJText[i].text = "";
                FJshuzhiText[i].text = "";
        }
        //传送附加属性
        for(int i=0;i<CiTiaoShu;i++)
        {
            //攻击力总数添加附加属性
            FJText[i].text = citiaomzLIST[i];
            FJshuzhiText[i].text = citiaosjLIST[i].ToString();
            // Matching uses the exact name string, so only the first two entries of
            // CItiaoMingCheng change the totals.
            if(citiaomzLIST[i]=="攻击："){
                JianZGongjili[2]+=citiaosjLIST[i];
            }else if(citiaomzLIST[i]=="击退："){
                JianZJituili[2]+=citiaosjLIST[i];
            }

      }  //开始攻击力数值


    // The attack base skips the multiplier roll (QuFenGJ true), while the knockback base gets it.
    JianZGongjili[1]= Shuxingshuji(true);
    JianZJituili[1]= Shuxingshuji(false);
    //攻击力和击退力数值
    JianZGongjili[0]+= JianZGongjili[1]+ JianZGongjili[2];
    JianZJituili[0]+= JianZJituili[1]+ JianZJituili[2];
        //攻击力ui
        if( JianZGongjili[2]!=0){
        // With a bonus, the text reads total (base+bonus), with the bonus tinted by a rich-text
        // color tag, e.g. 6 (2+4). Without a bonus, only the total is shown.
        gongjishuzhiUI.text = JianZGongjili[0].ToString()+" "+"(" + JianZGongjili[1].ToString() +"+"+"<color=#21FF38>" + JianZGongjili[2].ToString() +"</color>" +")";
        }else{
            gongjishuzhiUI.text = JianZGongjili[0].ToString();
        }
        //下面同理
        //击退力
        if( JianZJituili[2]!=0){
            jituishuzhiUI.text = JianZJituili[0].ToString()+" "+"(" + JianZJituili[1].ToString()+"+"+"<color=#21FF38>"  + JianZJituili[2].ToString()+"</color>" +")";
        }else{
            jituishuzhiUI.text = JianZJituili[0].ToString();
        }

        // Slot 0 was blanked above, so the placeholder appears only when no extra line was rolled.
        if(CiTiaoShu==0){
            FJText[0].text = "无附加属性";
        }
    }
    /// <summary>
    /// Sets the shared JiNengZTSC.shifouBaoZhuangBei flag before destroying this drop; an object
    /// named DiaoLuo2 is left untouched.
    /// </summary>
    public void XiaoHui(){
        if(this.gameObject.name!="DiaoLuo2")
        {
        JiNengZTSC.shifouBaoZhuangBei=true;
        Destroy(this.gameObject);
        }

    }
    public void ShiYongZhuangBei(){
        
    }

    /// <summary>
    /// Unity calls this when a mouse press that began on this object's collider is released. It
    /// forwards to the popup's TanchuUIDHSC component, so ChuShiHua must have found tanchuUI first.
    /// </summary>
    private void OnMouseUp()
    {
        tanchuUI.GetComponent<TanchuUIDHSC>().DiaoLuoUIDH();
    }

    // Update is called once per frame
    void Update()
    {

    }
}
