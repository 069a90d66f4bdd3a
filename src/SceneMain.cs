/*
 * Shows the member number and name passed in, and on Start asks the web service to record an
 * addExercise entry before opening the game. btnStart_Click posts the fields as a URL-encoded
 * form, reads the whole reply as UTF-8 and parses it as JSON; a network or parse error, or a false
 * status, is shown together with the raw reply and stops there. Only a true status opens SceneGame
 * as a modal dialog with the same token and userId.
 */
namespace steeringWheelTraining;

using System.Net;
using System.Text;
using System.Web;
using Newtonsoft.Json;
using System.Text.Json;

public partial class SceneMain : Form
{
    private string token = string.Empty;
    private string userId = string.Empty;
    private string cardName = string.Empty;

    /// <summary>
    /// Leaves token, userId and cardName empty; only this constructor turns on double buffering.
    /// </summary>
    public SceneMain()
    {
        InitializeComponent();
        this.DoubleBuffered = true;
    }

    SceneGame game;

    public SceneMain(string token, string userId, string cardName)
    {
        InitializeComponent();
        this.token = token;
        this.userId = userId;
        this.cardName = cardName;
    }


    private void SceneMain_Load(object sender, EventArgs e)
    {
        this.Icon = Properties.Resources.icon;

        if (Common.debugMode)
        {
            this.StartPosition = FormStartPosition.Manual;
            this.Location = Common.debugWindowsPosition;
        }
        labNameVersion.Text = Common.programNameVersion;
        this.Text = Common.programNameVersion;

        txtUserId.Text = userId;
        txtName.Text = cardName;
    }

    private void btnStart_Click(object sender, EventArgs e)
    {
        string responseStr = "";
        try
        {
            // The whole base address is lowercased, and the endpoint path is then appended to it
            // directly, so the base has to end with a slash.
            HttpWebRequest request = (HttpWebRequest)WebRequest.Create(Common.apiUrl.ToLower() + "ews_spinner_hand_eye/application");
            request.Method = "POST";
            request.ContentType = "application/x-www-form-urlencoded;charset=utf8";
            // ParseQueryString on an empty string gives a collection whose ToString writes
            // URL-encoded key=value pairs joined by &, which becomes the form body below.
            System.Collections.Specialized.NameValueCollection nameValueCollection = HttpUtility.ParseQueryString(string.Empty);
            nameValueCollection.Add("method", "addExercise");
            nameValueCollection.Add("log", $"{Common.programName} start_browser -v{Common.version} -userId:{userId} -cardName:{cardName}");
            nameValueCollection.Add("userId",userId);
            nameValueCollection.Add("token", token);

            byte[] bytes = Encoding.UTF8.GetBytes(nameValueCollection.ToString());

            using (Stream requestStream = request.GetRequestStream())
            {
                requestStream.Write(bytes, 0, bytes.Length);
            }

            using (WebResponse response = request.GetResponse())
            {
                using (StreamReader readerStream = new StreamReader(response.GetResponseStream(), Encoding.UTF8))
                {
                    responseStr = readerStream.ReadToEnd();
                }
            }

            dynamic responseObject = JsonConvert.DeserializeObject(responseStr);
            // The reply has to be a JSON object with a status field; a false value is turned into
            // an exception so that it shares the error message below.
            bool status = Convert.ToBoolean(responseObject["status"]);
            if(status == false)
            {
                throw new Exception($"addExercise, status is false");
            }
        }
        catch (Exception err)
        {
            // responseStr is still empty when the failure came before the reply was read.
            System.Windows.Forms.MessageBox.Show("網絡存取資料發生錯誤，請稍後再試。 " + "\n\n錯誤碼:PR410\n" + $"錯誤信息:" + $"{err.Message}\n variable:responseStr:" + responseStr, "發生錯誤", MessageBoxButtons.OK, MessageBoxIcon.Error);
            return;
        }

        // The game opens only after the service returned a true status. ShowDialog blocks until
        // the game closes, and a closed dialog is not disposed on its own.
        game = new SceneGame(token,userId);
       game.ShowDialog();
        game.Dispose();
    }

    private void SceneMain_FormClosing(object sender, FormClosingEventArgs e)
    {
    }
}
