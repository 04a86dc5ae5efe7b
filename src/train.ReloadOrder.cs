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
        /// Loads the order whose id is in itemtemp and fills the panel from the server's JSON
        /// reply.
        /// </summary>
        public void get_data()
        {
            // Fields are locked and cleared before the request so nothing from the previously
            // shown order stays on screen.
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
            
            WebRequest request = WebRequest.Create("http://orders.example/Manger/order/Get/status_order_win.php?id="+itemtemp);
            request.Credentials = CredentialCache.DefaultCredentials;

            WebResponse response;
            try
            {
                response = request.GetResponse();
            }
            catch (WebException)
            {
                MessageBox.Show("دریافت با مشکل مواجه شده است لطفا بعدا مجددا امتحان کنید");
                return;
            }
            Console.WriteLine(((HttpWebResponse)response).StatusDescription);

            using (Stream dataStream = response.GetResponseStream())
            {
                StreamReader reader = new StreamReader(dataStream);

                string responseFromServer = reader.ReadToEnd();
                // Removing the outer brackets turns a one-element JSON array into a single object, so
                // dt can be read by field name.
                responseFromServer = responseFromServer.Trim().TrimStart('[');
                responseFromServer = responseFromServer.TrimEnd(']');
               

                dynamic dt = JsonConvert.DeserializeObject(responseFromServer);
                if (dt != null && (string)dt.id != "")
                {
                    
                    bunifuLabel2.Text = (string)dt.date;
                    bunifuLabel3.Text = "حلقه چه " + (string)dt.halghe;
                    bunifuTextBox3.Text = (string)dt.des;
                    bunifuTextBox2.Text = (string)dt.blocktext;

                    // A halghe value takes precedence. Otherwise dhalghe picks the label, and any
                    // other value, including a missing one, falls back to the last label.
                    if ((string)dt.halghe != null)
                    {
                        bunifuLabel3.Text = "حلقه چه " + (string)dt.halghe;
                    }
                    else
                    {
                        if((string)dt.dhalghe == "dast")
                        {
                            bunifuLabel3.Text = "دستبندی";
                        }
                        else
                        {
                            if ((string)dt.dhalghe == "aviz")
                            {
                                bunifuLabel3.Text = "آویزی";
                            }
                            else
                            {
                                bunifuLabel3.Text = "انگشتری";
                            }
                        }
                    }


                    // With no photo name, the bundled placeholder image is shown.
                    if ((string)dt.lphoto != null)
                    {
                        pictureBox1.ImageLocation = "http://orders.example/Manger/order/Insert/Images/"+(string)dt.lphoto;
                    }
                    else
                    {
                        
                        pictureBox1.Image = Gem_box.Properties.Resources.No_Image_Available;
                    }

                    // The check compares strings, so only the exact values "1" and "0" call
                    // get_err.
                    if((string)dt.classs == "1" && (string)dt.block == "0")
                    {
                        get_err(itemtemp);
                    }
                }
                else
                {
                    MessageBox.Show("دریافت با مشکل مواجه شده است لطفا بعدا مجددا امتحان کنید");
                }

                
            }

            response.Close();
        }
    }
}
