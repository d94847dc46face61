/*
 * Reports to a leaderboard server over TCP. Update checks the shared JiNengZTSC flags every frame.
 * When an upload is pending after the player died, or after the user quit, it starts a coroutine.
 * The coroutine opens a connection, sends one comma-separated message and closes it.
 */
using System.Collections;
using System.Net.Sockets;
using System.Text;
using UnityEngine;

public class PHB : MonoBehaviour
{
    private TcpClient client;
    private NetworkStream sendStream;
    private byte[] sendBytes;
    //排行榜服务器的地址和端口
    public string host = "203.0.113.10";
    public int port = 7725;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    //上传真实分数至服务器
    private void Shangchuanjifen()
    {
        //假设标识符为真,并且玩家存活状态为假则进行
        if (JiNengZTSC.JiFenShangChuan == true && JiNengZTSC.PlayerCunHuo == false)
        {
            StartCoroutine(upjifen());
        }
        else if (JiNengZTSC.YongHuKaiShiYouXi == false && JiNengZTSC.YongHuTuiChu == true)
        {
            StartCoroutine(upjifen());
        }
    }
    IEnumerator upjifen()
    {
        // The connect and the write run synchronously in the first coroutine step, before the only
        // yield, so they block that frame.
        try
        {
            //姓名和分数以，分割--在QQ服务器上开放该端口，在入站规则中创建新的例外
            //输入ip地址和端口信息
            client = new TcpClient(host, port);
            //创建数据流对象
            sendStream = client.GetStream();
            //如果玩家开始游戏则发送一个信息
            if(JiNengZTSC.YongHuKaiShiYouXi == true)
            {
                // Start and quit notices send fixed pairs. Otherwise the message is a name field
                // plus the total score, e.g. "XXX,120" for 120 points.
                sendBytes = Encoding.Default.GetBytes("1,1");
            }
            //如果玩家退出游戏则发送一个信息
            else if(JiNengZTSC.YongHuTuiChu == true)
            {
                sendBytes = Encoding.Default.GetBytes("-1,-1");
            }
            else
            {
                sendBytes = Encoding.Default.GetBytes("XXX," + JiNengZTSC.ZongJiFen);
            }
            //将数据写入流中
            sendStream.Write(sendBytes, 0, sendBytes.Length);
            //刷新流中信息
            sendStream.Flush();
            //关闭流
            sendStream.Close();
            //关闭客户机
            client.Close();
        }
        catch
        {
            //如果捕捉到异常信息就认为服务器异常，把服器标识符改为异常
            JiNengZTSC.JiFenShangChuan = false;
        }
        // All three flags are cleared whether or not the send failed, which stops Update from
        // starting the coroutine again on the next frame.
        JiNengZTSC.JiFenShangChuan = false;
        JiNengZTSC.YongHuKaiShiYouXi = false;
        JiNengZTSC.YongHuTuiChu = false;
        yield return null;
    }
    // Update is called once per frame
    void Update()
    {
        Shangchuanjifen();
    }
}
