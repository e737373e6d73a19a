/*
 * A static in-process command bus. Components register an ICommandReciever once. sendCommand then
 * walks the shared list in registration order and hands the same Command object, by ref, to each
 * receiver whose name equals its target, or to all of them when target is null or empty. Because
 * the object is shared, a receiver can fill replyObj for later receivers to read, and for the
 * caller that built the Command to read after the call returns.
 */
namespace Communication
{
    /// <summary>
    /// コマンドの列挙型
    /// </summary>
    public enum CommandName
    {
        /// <summary>
        /// MainFormからTextBoxForClipboardへ通知
        /// </summary>
        eventActivationStateChanged,
        /// <summary>
        /// MainFormからOutputBoxFormへ、クリップボードから入力した文字列を引数にして出力パネルを表示するよう通知
        /// </summary>
        activateOutputPanel,
        /// <summary>
        /// SearchForm、AgentManagerからMainFormへ、ViewControlを使ってCompanyInfosを表示するよう通知
        /// </summary>
        displayCompanyInfos,
        /// <summary>
        /// MainFormからCheckListFormへ、選択中のCompanyInfoを受け取って業種選択用チェックリストを表示するよう通知
        /// </summary>
        displayFlagedCompanyInfos
    }

    /// <summary>
    /// CommandPortより送信されるコマンドを受信するインターフェース
    /// </summary>
    public interface ICommandReciever
    {
        /// <summary>
        /// Compared with Command.target by exact, case-sensitive string equality to decide
        /// delivery.
        /// </summary>
        string name
        {
            get;
        }
        /// <summary>
        /// By ref: assigning a new Command to cmd here replaces it for every later receiver and for
        /// the caller.
        /// </summary>
        void commandRecieve(ref Command cmd);
    }

    /// <summary>
    /// コマンドポートコメント
    /// </summary>
    public class CommandPort
    {
        /// <summary>
        /// Null until the first regist, so sendCommand before that delivers nothing. Registering
        /// one receiver twice makes it receive each command twice.
        /// </summary>
        static System.Collections.Generic.List<ICommandReciever> m_recievers;

        /// <summary>
        /// コマンドポートへDSRコンポーネントを登録、コマンドの受信が可能になる
        /// </summary>
        /// <param name="reciver"></param>
        public static void regist(ICommandReciever reciver)
        {
            if (m_recievers == null)
            {
                m_recievers = new System.Collections.Generic.List<ICommandReciever>();
            }
            m_recievers.Add(reciver);
        }

        /// <summary>
        /// コマンドを送信する基本メソッド
        /// </summary>
        /// <param name="cmd">コマンド</param>
        public static void sendCommand(ref Command cmd)
        {
            if (m_recievers == null) return;

            // Receivers must not call regist while this loop runs, since adding to the list during
            // enumeration makes the foreach throw.
            foreach (ICommandReciever reciever in m_recievers)
            {
                // Target "A" reaches only receivers whose name is exactly "A".
                if (string.IsNullOrEmpty(cmd.target) || cmd.target == reciever.name)
                {
                    reciever.commandRecieve(ref cmd);
                }
            }
        }

        /// <summary>
        /// 引数無しのコマンドを送るメソッド
        /// </summary>
        /// <param name="command">コマンド</param>
        public static void sendCommand(CommandName command)
        {
            // These convenience overloads never set target, so they always broadcast. The Command
            // also stays local, so any replyObj a receiver sets is lost to the caller.
            Command cmd = new Command(command);
            sendCommand(ref cmd);
        }

        public static void sendCommand(CommandName cmdName, object o1)
        {
            Command cmd = new Command(cmdName, o1);
            sendCommand(ref cmd);
        }

        public static void sendCommand(CommandName cmdName, string s1, object o1)
        {
            Command cmd = new Command(cmdName);
            cmd.dataStr1 = s1;
            cmd.dataObj1 = o1;
            sendCommand(ref cmd);
        }

    }

    /// <summary>
    /// コマンド（データ）
    /// </summary>
    public class Command
    {
        public CommandName command
        { get; set; }

        /// <summary>
        /// コマンドの渡し先
        /// 
        /// nullまたは""でブロードキャスト
        /// </summary>
        public string target
        { get; set; }

        /// <summary>
        /// 文字列情報
        /// </summary>
        public string dataStr1
        { get; set; }

        /// <summary>
        /// 文字列情報
        /// </summary>
        public string dataStr2
        { get; set; }

        /// <summary>
        /// アドレス・ポインタ情報
        /// </summary>
        public object dataObj1
        { get; set; }

        /// <summary>
        /// アドレス・ポインタ情報
        /// </summary>
        public object dataObj2
        { get; set; }

        /// <summary>
        /// リプライ情報
        /// </summary>
        public object replyObj
        { get; set; }

        public Command(CommandName command)
        {
            this.command = command;
        }

        public Command(CommandName cmdName, object o1) : this(cmdName)
        {
            dataObj1 = o1;
        }

        /// <summary>
        /// Chains through the one-object constructor, so command and dataObj1 are set before
        /// dataObj2.
        /// </summary>
        public Command(CommandName cmdName, object o1, object o2) : this(cmdName, o1)
        {
            dataObj2 = o2;
        }
    }
}
