/*
 * Runs an in-game chat client over TCP. A button picks a server and connects asynchronously, and a
 * receive loop reassembles framed messages and dispatches them by kind. Every frame is a 4-byte
 * kind and a 4-byte length followed by the payload; 信息打包 builds frames and 信息解码 splits them,
 * handing each whole payload to 内容处理. Network callbacks only append to two message strings, which
 * Update copies into the Text fields every frame. A downloaded save is only flagged in the
 * callback and is written to disk by Update, which also counts down the send cooldown that Pingbi
 * and SendUserMessage raise.
 */
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using UnityEngine;
using UnityEngine.UI;

public class TalkSystem : MonoBehaviour
{
    //服务器IP
    private string ip;

    public Text systext;

    //是否已经登录游戏
    private bool islogin;

    /// <summary>
    /// Chat lines go to usertext and system lines to systext; input holds the text being composed.
    /// </summary>
    public Text usertext;
    public InputField input;
    public Dropdown dropdownServer;
    public Dropdown dropdownMsgs;

    /// <summary>
    /// Set by 信息解码 when the buffered bytes hold less than one full frame; it is read only inside
    /// that method.
    /// </summary>
    private bool 拆包;

    /// <summary>
    /// Set by 信息解码 when one frame was consumed and bytes of a following frame remain;
    /// ReceiveCallback loops on it to drain every complete frame from one read.
    /// </summary>
    private bool 粘包;

    /// <summary>
    /// Switched on and off by GM chat texts in 内容处理; while it is true, SendUserMessage refuses to
    /// send.
    /// </summary>
    private bool isNoSpeak;

    /// <summary>
    /// Bytes left over after decoding. They are carried into the next ReceiveCallback and put in
    /// front of the new data; null means nothing is pending.
    /// </summary>
    private byte[] duoyuBytes;
    /// <summary>
    /// Starts at 0 and is replaced by the number the server sends between two asterisks in a kind-1
    /// message. It tags outgoing chat and lets kind-6 echoes of this client's own chat be skipped.
    /// </summary>
    private int port;
    private string sysMsg;
    private string userMsg;
    /// <summary>
    /// Seconds until the next message may be sent. Sending, filtered words and early attempts raise
    /// it, and Update lowers it every frame.
    /// </summary>
    private float sayTime;
    /// <summary>
    /// Extra cooldown from the length of the last message: one second per 20 characters, using
    /// integer division.
    /// </summary>
    private float zsTime;
    private string saywhat;
    /// <summary>
    /// isMg is set by Pingbi when a filtered word was found and is consumed once by Update; mgN
    /// counts the hits, from 0 to 3.
    /// </summary>
    private bool isMg;
    private int mgN;
    /// <summary>
    /// Lets Update clear the input field after a send.
    /// </summary>
    private bool issend;
    /// <summary>
    /// A save received on the network thread waits in saveData until Update writes it and clears
    /// the flag.
    /// </summary>
    private bool isToSave;
    private byte[] saveData;

    //下载存档路径
    private string path;

    //客户端
    public Socket clientT;

    //---发送、接收--联网----------------------------------

    private void Start()
    {
        // The same file is read by SaveToYun for upload and overwritten by Update with a
        // downloaded save.
        path = Application.persistentDataPath + "/game_SaveData/data.txt";//云存档存放地点
        // These starting texts are repeated in ClearMessages.
        sysMsg = "\n" +
            "系统信息：欢迎来到惊天一剑侠客论坛！\n" +
            "系统信息：构建和谐的网络环境需要大家共同努力！\n";
        userMsg = "\n<color=green> ==========="+
            "【飞鸽传书，沟通无限】"+
            "===========</color>\n" +
            "       --<color=yellow>【飞鸽传书】</color>--由"+
            "<size=50><color=yellow>【nornetro】</color></size>独家赞助，\n"+
            " 孩子坐姿不正，请用"+
            "<size=50><color=yellow>博士有成专业矫姿学习桌椅</color></size>\n"+
            " <color=green>===========" +
            "【遥望星空，乐趣无穷】"+
            "===========</color>\n";
    }

    /// <summary>
    /// Line numbers shown before each user or system message, cycling from 1 to 99.
    /// </summary>
    private int muN = 1;
    private int msN = 1;

    private void Update()
    {
        // The UI is refreshed here because the network callbacks only change the strings.
        systext.text = sysMsg;
        usertext.text = userMsg;
        // Clamping first means the subtraction below leaves at most one frame's delta below zero.
        if (sayTime < 0) sayTime = 0;
        if (issend)
        {
            input.text = "";
            issend = false;
        }
        // Penalty from Pingbi is 200 seconds per hit; for example, two hits add 400.
        if (isMg)
        {
            sayTime += 200 * mgN;
            isMg = false;
        }
        sayTime -= Time.deltaTime;
        // FileMode.Create truncates any existing save. Success is reported to the server as a
        // kind-1 message carrying the port between asterisks.
        if (isToSave)
        {
            try
            {
                using (var fsw = new FileStream(path, FileMode.Create, FileAccess.Write))
                {
                    fsw.Write(saveData, 0, saveData.Length);
                }
                ShowUserMessage("<color=red>下载云存档成功！</color>", "<color=red>【GM】</color>");
                ShowSystemMessage("下载云存档成功！");
                clientT.Send(信息打包(1, Encoding.UTF8.GetBytes("*" + port + "*下载云存档成功！")));//通知服务器
                isToSave = false;
            }
            catch
            {
                ShowSystemMessage("=下载云存档失败！=");
                isToSave = false;
                // The failure notice is also attempted, and its own errors are ignored, since the
                // socket may already be gone.
                try
                {
                    clientT.Send(信息打包(1, Encoding.UTF8.GetBytes("*" + port + "*=下载存档失败！=")));//通知服务器
                }
                catch
                {
                }
            }
        }
    }

    /// <summary>
    /// 显示系统消息
    /// </summary>
    /// <param name="m"></param>
    private void ShowSystemMessage(string m)
    {
        // Once the last newline is past index 4000, everything up to the first newline is dropped,
        // so each call removes at most one old line.
        if (sysMsg != "" && sysMsg.LastIndexOf('\n') > 4000)//若聊天框满了，删掉最早的一行
        {
            sysMsg = sysMsg.Substring(sysMsg.IndexOf('\n') + 1); //截取子字符串，索引从0开始
        }
        sysMsg += "\n" + msN + " > 系统信息：" + m;
        // The counter wraps from 99 back to 1.
        if (msN >= 99) { msN = 1; } else { msN++; }
    }

    /// <summary>
    /// 显示用户消息
    /// </summary>
    /// <param name="m"></param>

    private void ShowUserMessage(string m, string who)
    {
        // Uses the same 4000-character bound as ShowSystemMessage, applied to the user pane.
        if (userMsg != "" && userMsg.LastIndexOf('\n') > 4000)
        {
            userMsg = userMsg.Substring(userMsg.IndexOf('\n') + 1);
        }
        userMsg += "\n" + muN + "> " + who + "说：" + m;
        if (muN >= 99) { muN = 1; } else { muN++; }
    }
    /// <summary>
    /// 选择要发送的信息
    /// </summary>
    public void ChoseMsgToSend()
    {
        // Indices 0 to 7 fill the input with a canned line; any other index leaves the text
        // unchanged.
        switch (dropdownMsgs.value)
        {
            case 0:
                input.text = "快来看呀！武皇驾到，有福利领哟！";
                break;
            case 1:
                input.text = "小米侠前来报到，各位大侠安好！";
                break;
            case 2:
                input.text = "小小菜鸟也敢叫嚣，吃我一剑！";
                break;
            case 3:
                input.text = "有个问题请教各位大侠，望不吝赐教！";
                break;
            case 4:
                input.text = "太难了，太难了！我快穷死了！！";
                break;
            case 5:
                input.text = "行了行了，都别吵了，听掌门的！";
                break;
            case 6:
                input.text = "世界那么大我想去看看，各位就此别过！";
                break;
            case 7:
                input.text = "武林第一来了，都来顶礼膜拜吧！";
                break;
        }
    }

    /// <summary>
    /// 选择服务器
    /// </summary>
    public void ChoseServer() {
        // Indices 0 to 2 map to fixed addresses; any other index keeps the previous ip.
        if (dropdownServer.value == 0)
            ip = "192.168.31.40";
        if (dropdownServer.value == 1)
            ip = "192.168.0.5";
        if (dropdownServer.value == 2)
            ip = "127.0.0.1";
    }

    /// <summary>
    /// 链接服务器
    /// </summary>
    public void ConnectServercer()
    {
        // A second connect is refused while connected; islogin is cleared only when the connection
        // drops.
        if (islogin)
        {
            ShowSystemMessage("已经连接服务器，换服务器请重启游戏！");
            return;
        }
        try
        {
            clientT = null;
            ChoseServer();
            // The server port is fixed at 1983 whatever the chosen address.
            IPEndPoint ipep = new IPEndPoint(IPAddress.Parse(ip), 1983);

            clientT = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);

            // BeginConnect returns at once, and the outcome arrives in ConnectCallback on another
            // thread.
            clientT.BeginConnect(ipep, new AsyncCallback(ConnectCallback), clientT);
        }
        catch
        {
            ShowSystemMessage("连接服务器失败，更换服务器试试吧！");
        }
    }

    /// <summary>
    /// 链接回调
    /// </summary>
    /// <param name="ar"></param>
    private void ConnectCallback(IAsyncResult ar)
    {
        try
        {
            // 完成链接
            Socket temp_T = (Socket)ar.AsyncState;
            // EndConnect throws if the connect failed; the catch then returns without any message,
            // and islogin stays false.
            temp_T.EndConnect(ar);

            islogin = true;

            ShowSystemMessage("连接服务器成功！");
            ShowSystemMessage("开始和各位大侠交流吧！");


            // Starts the receive loop that ReceiveCallback keeps re-arming.
            Receive(temp_T);
        }
        catch
        {
            return;
        }
    }

    /// <summary>
    /// 接收信息
    /// </summary>
    /// <param name="client"></param>
    private void Receive(Socket client)
    {
        try
        {
            // Each Receive allocates a new StateObject, which every later ReceiveCallback on this
            // connection reuses.
            StateObject state = new StateObject();
            state.workSocket = client;
            client.BeginReceive(state.buffer, 0, StateObject.BufferSize, 0, new AsyncCallback(ReceiveCallback), state);
        }
        catch
        {
            ShowSystemMessage("===你掉线了===");
            clientT.Close();
            islogin = false;
        }
    }

    public class StateObject
    {
        public Socket workSocket = null;
        /// <summary>
        /// 4194304 is 4 × 1024 × 1024 bytes. It is both the read size and the largest frame length
        /// 信息解码 accepts.
        /// </summary>
        public const int BufferSize = 4194304;

        public byte[] buffer = new byte[BufferSize];
    }

    /// <summary>
    /// 接收回调
    /// </summary>
    /// <param name="ar"></param>
    public void ReceiveCallback(IAsyncResult ar)
    {
        try
        {
            StateObject state = (StateObject)ar.AsyncState;

            Socket handler = state.workSocket;

            // EndReceive returns 0 when the peer closed the connection, which the else branch
            // handles.
            int bytesRead = handler.EndReceive(ar);

            if (bytesRead > 0)
            {
                // Only the bytes actually read are copied. For example, 3 leftover bytes plus 10
                // new bytes give a 13-byte buffer to decode.
                byte[] newBytes = state.buffer.Take(bytesRead).ToArray();
                byte[] totalBytes;
                //没有报文残留
                if (duoyuBytes == null)
                    totalBytes = newBytes;
                //有报文残留
                else
                    totalBytes = duoyuBytes.Concat(newBytes).ToArray();
                // Suppose one 24-byte read holds frames of 8+5 and 8+3 bytes. The first call
                // handles the 5-byte payload, returns 11 bytes and sets 粘包. The loop's call then
                // handles the 3-byte payload and returns null.
                duoyuBytes = 信息解码(totalBytes, port.ToString());
                while (粘包)//如果检测到粘包
                {
                    duoyuBytes = 信息解码(duoyuBytes, port.ToString());//把余下部分拿去包头检测解码
                }
                try
                {
                    // Receiving is re-armed only after draining, so frames are handled in order by
                    // one callback at a time.
                    handler.BeginReceive(state.buffer, 0, StateObject.BufferSize, 0, new AsyncCallback(ReceiveCallback), state);//开启下一个异步接收
                }
                catch (Exception a)
                {
                    Debug.LogError(a.ToString());
                }
            }
            else
            {
                // Zero bytes read means the connection closed.
                ShowSystemMessage("====你掉线了====");
                clientT.Close();
                islogin = false;
            }
        }
        catch
        {
            // Any exception here ends the receive loop silently, since no new BeginReceive is
            // issued.
            return;
        }
    }


    /// <summary>
    /// 信息打包函数,messKind是1聊天，2战斗，3换座，4上传云存档，5下载云存档，6群发聊天
    /// </summary>
    /// <param name="messKind"></param>
    /// <param name="message"></param>
    /// <returns></returns>
    private byte[] 信息打包(int messKind, byte[] message)
    {
        // The buffer is 2 MiB for kind 4 and 5 KiB otherwise. A payload longer than the buffer
        // minus 8 bytes (5112 bytes for 5 KiB) makes BlockCopy throw, and callers catch that.
        byte[] bytes;
        //如果是上传存档
        if (messKind == 4)
        {
            bytes = new byte[1024 * 1024 * 2];
        }
        else
        {
            bytes = new byte[1024 * 5];
        }
        // Kind goes in bytes 0–3 and length in 4–7, in BitConverter's machine byte order. For
        // example, kind 6 with a 10-byte message gives an 18-byte frame.
        Buffer.BlockCopy(BitConverter.GetBytes(messKind), 0, bytes, 0, 4);
        Buffer.BlockCopy(BitConverter.GetBytes(message.Length), 0, bytes, 4, 4);
        Buffer.BlockCopy(message, 0, bytes, 8, message.Length);
        // Trims the buffer to exactly header plus payload.
        bytes = bytes.Take(8 + message.Length).ToArray();
        return bytes;
    }

    /// <summary>
    /// 信息解码函数
    /// </summary>
    /// <param name="messageByte"></param>
    /// <param name="uport"></param>
    /// <returns></returns>
    private byte[] 信息解码(byte[] messageByte, string uport)
    {
        // Both flags are reset on every call, so a stale 粘包 cannot keep ReceiveCallback's loop
        // running.
        拆包 = false;
        粘包 = false;
        try
        {
            //包头8字节：4字节类型，4字节长度
            if (messageByte.Length >= 8)
            {
                int messageKind = BitConverter.ToInt32(messageByte, 0);
                int messageLength = BitConverter.ToInt32(messageByte, 4);
                // An out-of-range length discards all buffered bytes by returning null.
                if (messageLength < 0 || messageLength > StateObject.BufferSize)//长度超出范围，丢弃数据
                {
                    return null;
                }
                byte[] messageByte2 = messageByte.Skip(8)/*需要跳过的份数*/.ToArray();

                // An exact fit is handled and leaves nothing pending.
                if (messageLength == messageByte2.Length)//等于整体长度为正常（相等）
                {
                    内容处理(messageKind, messageByte2, uport);
                    return null;
                }
                else if (messageLength < messageByte2.Length)//大于正常长度是粘包（大于）
                {
                    byte[] messageTaken = messageByte2.Take(messageLength).ToArray();//取包分析
                    内容处理(messageKind, messageTaken, uport);
                    粘包 = true;
                    // The remainder starts the next frame, header included.
                    return messageByte2.Skip(messageLength).ToArray();
                }
                else//正常反过来拆包（小于）
                {
                    拆包 = true;
                    if (拆包)
                    {
                        ShowSystemMessage("系统信息：收到数据是被拆包的！等待后续数据到来！");
                    }
                    // The whole input is returned unchanged, header included, so the next read is
                    // appended and decoding restarts from the same header.
                    return messageByte;
                }
            }
            //如果数据小于8，证明包是不完整的
            else
            {
                // With fewer than 8 bytes, even the header is incomplete.
                拆包 = true;
                if (拆包)
                {
                    ShowSystemMessage("系统信息：收到数据是被拆包的！等待后续数据到来！");
                }
                return messageByte;
            }
        }
        catch
        {
            // Any exception, including one thrown while handling content, drops the buffered
            // bytes.
            return null;
        }
    }

    /// <summary>
    /// 各类消息的内容处理
    /// </summary>
    /// <param name="messageKind"></param>
    /// <param name="message"></param>
    /// <param name="uport"></param>
    private void 内容处理(int messageKind, byte[] message, string uport)
    {
        // Every kind is decoded as UTF-8 text, including save data, where the text goes unused.
        string what = Encoding.UTF8.GetString(message, 0, message.Length);
        if (messageKind == 1)//聊天
        {
            // A "*port*text" message sets this client's port. For example, "*5000*hi" gives l = 5,
            // port 5000 and the shown text "hi".
            if (what.StartsWith("*"))//第一位是*
            {
                int l = what.IndexOf("*", 1);//获取第二个*的下标，从第1位开始
                port = Convert.ToInt32(what.Substring(1, l - 1));//获取端口信息，从第二位开始
                string w = what.Substring(l + 1);//截取信息
                ShowUserMessage("<color=red>" + w + "</color>", "<color=red>【GM】</color>");//用户消息中显示
                return;
            }
            // Messages with the shake tag are not shown, but they are still checked for the mute
            // toggles below.
            if (!what.Contains("【抖动提醒】"))
            {
                ShowUserMessage("<color=red>" + what + "</color>", "<color=red>【GM】</color>");//用户消息中显示
            }
            if (what.Contains("全体禁言中"))
            {
                isNoSpeak = true;
            }
            if (what.Contains("全体聊天开启中！你可以开始你的表演了！"))
            {
                isNoSpeak = false;
            }
        }
        else if (messageKind == 2 || messageKind == 3) //战斗 换座 不解析
        {
            return;
        }
        else if (messageKind == 4)  //上传云存档   
        {
            ShowSystemMessage("【服务器】发出上传存档请求！");
            // Kind 4 is a server request that makes this client upload its local save.
            SaveToYun();
        }
        else if (messageKind == 5)   //下载云存档   服务器发信息，
        {
            ShowSystemMessage("开始保存下载的存档！");
            // Kind 5 carries the save file itself; Update writes it on the next frame.
            saveData = message;
            isToSave = true;  //待保存的存档
        }
        else if (messageKind == 6)    //群发聊天信息
        {
            // Kind 6 uses the same "*port*text" layout. A message from this client's own port is
            // skipped, since SendUserMessage already showed it locally.
            int l = what.IndexOf("*", 1);//获取第二个*的下标，从第1位开始
            string fromPort = what.Substring(1, l - 1);//获取端口信息，从第二位开始
            string w = what.Substring(l + 1);//截取信息
            //如果不是自己
            if (fromPort != port.ToString())
                ShowUserMessage("<color=green>" + w + "</color>", "<color=green>【" + fromPort + "】</color>");
        }
    }
    //上传云存档事件
    public void SaveToYun()
    {
        ShowSystemMessage("马上开始上传存档！");
        try
        {
            // OpenOrCreate creates a missing file empty, so the upload is then a frame with only
            // its 8-byte header.
            using (var fsr = new FileStream(path, FileMode.OpenOrCreate, FileAccess.Read))
            {
                var file = new byte[fsr.Length];
                fsr.Read(file, 0, file.Length);
                //获取字节数组
                byte[] bytes = 信息打包(4, file);
                clientT.Send(bytes);  //------>发送到服务器
                ShowSystemMessage("存档已经发送！等待服务器接收！");
            }

        }
        catch
        {
            ShowSystemMessage("存档上传失败！");
        }
    }
    //下载云存档
    public void LoadFromYun()
    {
        try
        {
            // Requests the save with a short fixed body; the file arrives later as a kind-5 frame
            // handled by 内容处理.
            clientT.Send(信息打包(5, Encoding.UTF8.GetBytes("xz")));
            ShowSystemMessage("下载云存档请求已经发出！");
        }
        catch
        {
            ShowSystemMessage("下载云存档发出失败！和服务器连接中断！");
        }

    }

    //Button按钮事件---------发送聊天----------------
    public void SendUserMessage()
    {
        // Checks run in order: logged in, not muted, non-empty input, cooldown expired.
        if (islogin)
        {
            if (!isNoSpeak)
            {
                if (input.text != "")
                {
                    if (sayTime <= 0)
                    {
                        //处理脏话
                        Pingbi();
                        // The message is shown locally before the port prefix is added.
                        ShowUserMessage(saywhat, "<color=blue>【自己】</color>");
                        // The "*port*text" prefix lets other clients see the sender and this
                        // client skip its own echo.
                        saywhat = "*" + port + "*" + saywhat;
                        try
                        {
                            byte[] bytes = 信息打包(6, Encoding.UTF8.GetBytes(saywhat));//发送群发聊天信息
                            clientT.Send(bytes);

                            issend = true;   //发送状态
                            // Cooldown is 4 seconds plus zsTime; a 60-character message gives 4 +
                            // 3 = 7. Any filter penalty is added by the next Update.
                            sayTime = 4 + zsTime;//新的发言时间
                        }
                        catch
                        {
                            ShowSystemMessage("=====你掉线了=====");
                            clientT.Close();
                            islogin = false;
                            issend = true;
                            // After a failed send the cooldown is just 4 seconds, with no length
                            // bonus.
                            sayTime = 4;
                        }
                    }
                    else
                    {
                        ShowSystemMessage("你发言频率太高了！休息一会儿吧！");
                        ShowUserMessage("<color=red>禁言倒计时" + Mathf.Floor(sayTime) + "秒</color>", "<color=red>【GM】</color>");
                        // Each early attempt adds 2 more seconds.
                        sayTime += 2;
                        return;
                    }
                    
                }
            }
            else
            {
                ShowSystemMessage("全体禁言中，等待GM开启聊天功能！");
                return;
            }
        }
        else {
            ShowSystemMessage("请先【登录】侠客论坛！");
        }
    }
    //脏话屏蔽
    public void Pingbi()
    {
        // Copies the input into saywhat and scans a nine-entry word list up to three times. Each
        // of the first two passes replaces every occurrence of its first match with "***". If a
        // third pass still finds one, the whole message becomes a fixed line. A word repeated
        // twice counts once, giving 200 seconds; three different words give mgN 3 and 600 seconds.
        isMg = false;
        mgN = 0;
        int a = 0;
        saywhat = input.text;
        string[] s = {
            "操你",   //0
            "日你",   //1
            "逼",    //2
            "毛泽东",//3
            "干你",   //4
            "狗日",   //5
            "你妈",  //6
            "你妹",   //7
            "shit",    //8
        };
        for (int mg = 0; mg < 9; mg++)
        {
            if (saywhat.Contains(s[mg]))
            {
                isMg = true;
                a = mg;
                mgN++;
                break;
            }
        }
        if (isMg)
        {
            saywhat = saywhat.Replace(s[a], "***");
            bool b = false;
            for (int mg = 0; mg < 9; mg++)
            {
                if (saywhat.Contains(s[mg]))
                {
                    b = true;
                    a = mg;
                    mgN++;
                    break;
                }
            }
            if (b)
            {
                saywhat = saywhat.Replace(s[a], "***");
            }
            b = false;
            for (int mg = 0; mg < 9; mg++)
            {
                if (saywhat.Contains(s[mg]))
                {
                    b = true;
                    mgN++;
                    break;
                }
            }
            if (b || mgN > 2)
            {
                saywhat = "我是个没素质的人渣！请叫我垃圾！";
            }
            ShowSystemMessage("请注意你的用词！禁言" + (200 * mgN) + "秒");
        }
        // Text longer than 98 characters is cut to its first 99.
        if (saywhat.Length > 98)
        {
            saywhat = saywhat.Substring(0, 99);
            ShowUserMessage("<color=red>单次发言字数请控制在100以内哦！</color>", "<color=red>【GM】</color>");
        }
        // Integer division: a 45-character message gives 2 extra seconds.
        zsTime = saywhat.Length / 20;
    }
    /// <summary>
    /// 清空消息
    /// </summary>
    public void ClearMessages() {
        // Resets both counters and restores the texts set in Start.
        muN = 1;
        msN = 1;
        sysMsg = "\n" +
            "系统信息：欢迎来到惊天一剑侠客论坛！\n" +
            "系统信息：构建和谐的网络环境需要大家共同努力！\n";
        userMsg = "\n<color=green> ===========" +
            "【飞鸽传书，沟通无限】" +
            "===========</color>\n" +
            "       --<color=yellow>【飞鸽传书】</color>--由" +
            "<size=50><color=yellow>【nornetro】</color></size>独家赞助，\n" +
            " 孩子坐姿不正，请用" +
            "<size=50><color=yellow>博士有成专业矫姿学习桌椅</color></size>\n" +
            " <color=green>===========" +
            "【遥望星空，乐趣无穷】" +
            "===========</color>\n";
    }
}
