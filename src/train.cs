/*
 * Fetches a package record from a shop server and fills a date picker with its date, checking
 * connectivity first. On load, CheckForInternetConnection decides whether refr runs or a message
 * box is shown instead; refr builds its request from Form1.clientid. After either branch, load
 * sets the picker to the current time, sets dateFilter to "1", clears the first text box and
 * checks both check boxes. The control keeps its picker, text boxes and flags as fields that these
 * steps read and write.
 */
using Bunifu.Framework.UI;
using Bunifu.UI.WinForms;
using Newtonsoft.Json;
using System;
using System.ComponentModel;
using System.IO;
using System.Net;
using System.Windows.Forms;

namespace Gem_box

{
    public partial class train : UserControl
    {
        public train()
        {
            InitializeComponent();
        }
        /// <summary>
        /// Held as a string flag: it starts as "0" and train_Load sets it to "1".
        /// </summary>
        string dateFilter = "0";
        string orderId = "";
        string fileUrl = "";
        private string searchUrl;

        private BunifuTextBox bunifuTextBox1;
        private BunifuDatepicker bunifuDatepicker1;
        private BunifuCheckbox bunifuCheckbox1;
        private BunifuLabel bunifuLabel4;
        private BunifuLabel bunifuLabel1;
        private BunifuCheckbox bunifuCheckbox2;
        private Bunifu.UI.WinForms.BunifuButton.BunifuButton bunifuButton1;
        private BunifuTextBox bunifuTextBox3;
        private ListView listView1;
        private ImageList imageList1;
        private IContainer components;
        private PictureBox pictureBox1;
        private BunifuTextBox bunifuTextBox2;
        private BunifuLabel bunifuLabel2;
        private BunifuLabel bunifuLabel3;
        private BunifuSeparator bunifuSeparator1;
        private BunifuImageButton bunifuImageButton1;
        private BunifuTextBox bunifuTextBox4;
        private BunifuTextBox bunifuTextBox5;
        private BunifuTextBox bunifuTextBox6;
        private BunifuTextBox bunifuTextBox7;
        private BunifuTextBox bunifuTextBox8;
        private Bunifu.UI.WinForms.BunifuButton.BunifuButton bunifuButton2;
        private BunifuAnimatorNS.BunifuTransition bunifuTransition1;
        private Bunifu.UI.WinForms.BunifuButton.BunifuButton bunifuButton3;
        private BunifuProgressBar bunifuProgressBar1;

        private void bunifuLabel1_Click(object sender, EventArgs e)
        {

        }


        private void panel3_Paint(object sender, PaintEventArgs e)
        {

        }

        private void bunifuCards1_Paint(object sender, PaintEventArgs e)
        {

        }

        /// <summary>
        /// Sends one GET request and parses the reply as a single JSON object; a failing request
        /// throws out of this method, since nothing here catches it.
        /// </summary>
        public void refr()
        {
            WebRequest request = WebRequest.Create("http://shop.example/manager/order/CheckPackage/CheckPackage.php?chatid=" + Form1.clientid);
            // Sends the current Windows user's credentials if the server asks for authentication.
            request.Credentials = CredentialCache.DefaultCredentials;
            WebResponse response = request.GetResponse();
            Console.WriteLine(((HttpWebResponse)response).StatusDescription);
            using (Stream dataStream = response.GetResponseStream())
            {
                StreamReader reader = new StreamReader(dataStream);
                string responseFromServer = reader.ReadToEnd();
                // Removing every bracket turns a one-element array such as [{"package":"a"}] into
                // {"package":"a"}, so it parses as one object whose fields can be read by name.
                responseFromServer = responseFromServer.Replace("[", "");
                responseFromServer = responseFromServer.Replace("]", "");
                dynamic obj = JsonConvert.DeserializeObject<object>(responseFromServer);
                // An empty package string leads to the same message box as the offline branch in
                // train_Load.
                if ((string)obj.package != "")
                {
                    // The datt field must be convertible to DateTime, or this cast throws.
                    bunifuDatepicker1.Value = (DateTime)obj.datt;
                }
                else
                {
                    MessageBox.Show("ارتباط برقرار نشد اینترنت خود را چک کنید");
                }
            }
            response.Close();
        }

        private void train_Load(object sender, EventArgs e)
        {

            bunifuDatepicker1.FormatCustom = "yyyy - MM - dd";
            // The reachability check runs first, so refr is only called when the probe request
            // succeeds.
            if (CheckForInternetConnection())
            {
                refr();
            }
            else
            {
                MessageBox.Show("ارتباط برقرار نشد اینترنت خود را چک کنید");
            }

            bunifuDatepicker1.Value = DateTime.Now;
            dateFilter = "1";

            bunifuTextBox1.Text = "";


            bunifuCheckbox1.Checked = true;

            bunifuCheckbox2.Checked = true;

        }

        private void button1_Click(object sender, EventArgs e)
        {

        }

        private void button1_Click_1(object sender, EventArgs e)
        {

        }

        private void bunifuButton1_Click(object sender, EventArgs e)
        {

        }
        /// <summary>
        /// Returns true only if a stream can be opened to the probe address; any exception, such as
        /// a DNS, timeout or HTTP error, gives false.
        /// </summary>
        public static bool CheckForInternetConnection()
        {
            try
            {
                // Both using blocks dispose the stream and the client even though the method
                // returns from inside them.
                using (var client = new WebClient())
                using (client.OpenRead("http://google.com/generate_204"))
                    return true;
            }
            catch
            {
                return false;
            }
        }
    }

}
