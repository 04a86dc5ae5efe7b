using System;
using System.Drawing;
using System.Windows.Forms;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System.Net;
using System.Media;
using System.IO;

namespace Gem_box
{
    public partial class train : UserControl
    {
        /// <summary>
        /// Loads the order whose id is in orderId and fills the panel from the server's JSON
        /// reply.
        /// </summary>
        public void get_data()
        {
            // The input controls are disabled and every display field is cleared before the
            // request, so a failed load at the early returns below leaves an empty, locked panel
            // rather than the previous order's data.
            bunifuTextBox8.Enabled = false;
            bunifuButton2.Enabled = false;
            bunifuTextBox4.Enabled = false;
            bunifuTextBox5.Enabled = false;
            bunifuTextBox6.Enabled = false;
            bunifuTextBox7.Enabled = false;

            pictureBox1.Image = null;
            bunifuTextBox2.Text = "";
            bunifuTextBox3.Text = "";
            bunifuLabel3.Text = "";
            bunifuLabel2.Text = "";
            bunifuTextBox4.Text = "";
            bunifuTextBox5.Text = "";
            bunifuTextBox6.Text = "";
            bunifuTextBox7.Text = "";
            bunifuTextBox8.Text = "";
            
            // The id is appended to the query string as it stands, with no encoding.
            WebRequest request = WebRequest.Create("http://orders.example/Manger/order/Get/status_order_win.php?id="+orderId);
            request.Credentials = CredentialCache.DefaultCredentials;

            WebResponse response;
            try
            {
                // GetResponse throws WebException both on network failure and on a non-success
                // HTTP status, so either case ends here with a message and no further change to
                // the panel.
                response = request.GetResponse();
            }
            catch (WebException)
            {
                MessageBox.Show("دریافت با مشکل مواجه شده است لطفا بعدا مجددا امتحان کنید");
                return;
            }
            // The cast holds because the request URL is http, so the response is an
            // HttpWebResponse.
            Console.WriteLine(((HttpWebResponse)response).StatusDescription);

            using (Stream dataStream = response.GetResponseStream())
            {
                StreamReader reader = new StreamReader(dataStream);

                // If the reply is an empty array "[]", the trimming below leaves an empty string,
                // DeserializeObject returns null, and the else branch at the end shows the error
                // message.
                string responseFromServer = reader.ReadToEnd();
                // Removing the outer brackets turns a one-element JSON array into a single object, so
                // order can be read by field name.
                responseFromServer = responseFromServer.Trim().TrimStart('[').TrimEnd(']');
               

                dynamic order = JsonConvert.DeserializeObject(responseFromServer);
                if (order != null && (string)order.id != "")
                {
                    
                    bunifuLabel2.Text = (string)order.date;
                    bunifuLabel3.Text = "حلقه چه " + (string)order.halghe;
                    bunifuTextBox3.Text = (string)order.des;
                    bunifuTextBox2.Text = (string)order.blocktext;

                    // This check sets the final label text: halghe, if present, wins; otherwise
                    // dhalghe chooses between the "dast" text, the "aviz" text and a default text
                    // for any other value, including null.
                    if ((string)order.halghe != null)
                    {
                        bunifuLabel3.Text = "حلقه چه " + (string)order.halghe;
                    }
                    else
                    {
                        if((string)order.dhalghe == "dast")
                        {
                            bunifuLabel3.Text = "دستبندی";
                        }
                        else
                        {
                            if ((string)order.dhalghe == "aviz")
                            {
                                bunifuLabel3.Text = "آویزی";
                            }
                            else
                            {
                                bunifuLabel3.Text = "انگشتری";
                            }
                        }
                    }


                    // An lphoto value is treated as a file name under the server's Images folder,
                    // and ImageLocation loads it from that URL; without one, a bundled placeholder
                    // image is shown.
                    if ((string)order.lphoto != null)
                    {
                        pictureBox1.ImageLocation = "http://orders.example/Manger/order/Insert/Images/"+(string)order.lphoto;
                    }
                    else
                    {
                        
                        pictureBox1.Image = Gem_box.Properties.Resources.No_Image_Available;
                    }

                    // Both values are compared as strings, so get_err runs only for class "1" with
                    // block "0".
                    if((string)order.classs == "1" && (string)order.block == "0")
                    {
                        get_err(orderId);
                    }
                }
                else
                {
                    MessageBox.Show("دریافت با مشکل مواجه شده است لطفا بعدا مجددا امتحان کنید");
                }

                
            }

            // The response stream was disposed at the end of the using block; this also releases
            // the response itself.
            response.Close();
        }
    }
}
