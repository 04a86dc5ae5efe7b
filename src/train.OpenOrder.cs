/*
 * Fills a detail panel for the order chosen in a list view. On each selection change it clears and
 * disables the panel, fetches the selected order's record as JSON from a web service by its id,
 * and fills labels, text boxes and a picture from that record's fields. It keeps the order id and,
 * when present, a file URL in fields on the control. It may call get_err for some orders.
 */
namespace Gem_box
{
    using BunifuAnimatorNS;
    using Bunifu.Framework.UI;
    using Bunifu.UI.WinForms;
    using Bunifu.UI.WinForms.BunifuButton;
    using System;
    using System.Drawing;
    using Newtonsoft.Json;
    using System.Windows.Forms;

    public partial class train : UserControl
    {
        private void listView1_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Every input is reset before the selection check, so deselecting leaves a blank,
            // disabled panel and no earlier order's data.
            bunifuProgressBar1.Value = 0;
            // The file button stays hidden unless the fetched order has a file.
            bunifuButton3.Visible = false;
            bunifuTextBox8.Enabled = false;
            bunifuButton2.Enabled = false;
            bunifuTextBox4.Enabled = false;
            bunifuTextBox5.Enabled = false;
            bunifuTextBox6.Enabled = false;
            bunifuTextBox7.Enabled = false;
            pictureBox1.Image = null;
            this.bunifuTextBox2.Text = "";
            this.bunifuTextBox3.Text = "";
            this.bunifuLabel3.Text = "";
            this.bunifuLabel2.Text = "";
            this.bunifuTextBox4.Text = "";
            this.bunifuTextBox5.Text = "";
            this.bunifuTextBox6.Text = "";
            this.bunifuTextBox7.Text = "";
            this.bunifuTextBox8.Text = "";
            if (this.listView1.SelectedItems.Count == 0)
                return;
            ListViewItem selectedItem = this.listView1.SelectedItems[0];
            // The item's Text is the order id and is appended unencoded as the id query value.
            System.Net.WebRequest request = System.Net.WebRequest.Create("http://orders.example/manager/order/Get/status_order_win.php?id=" + selectedItem.Text);
            request.Credentials = System.Net.CredentialCache.DefaultCredentials;
            System.Net.WebResponse response;
            try
            {
                // Only WebException is caught, which covers failed connections and HTTP error
                // statuses; the user sees a message and the panel stays blank.
                response = request.GetResponse();
            }
            catch (System.Net.WebException)
            {
                MessageBox.Show("دریافت با مشکل مواجه شده است لطفا بعدا مجددا امتحان کنید");
                return;
            }
            // Casting to HttpWebResponse assumes the request went over HTTP, which the http URL
            // ensures.
            Console.WriteLine(((System.Net.HttpWebResponse)response).StatusDescription);
            using (System.IO.Stream responseStream = response.GetResponseStream())
            {
                string responseFromServer = new System.IO.StreamReader(responseStream).ReadToEnd();
                // The service returns a one-element JSON array; removing its outer brackets leaves
                // the lone object so its fields can be read by name.
                responseFromServer = responseFromServer.Trim().TrimStart('[').TrimEnd(']');

                // dynamic lets the fields below be read by name without a typed class; a missing
                // field reads as null.
                dynamic order = JsonConvert.DeserializeObject(responseFromServer);
                // An empty reply or id counts as a failed lookup and shows the message box instead.
                if (order != null && (string)order.id != "")
                {
                    this.bunifuLabel2.Text = (string)order.date;

                    this.bunifuLabel3.Text = "حلقه چه " + (string)order.halghe;
                    bunifuTextBox3.Text = (string)order.des;
                    bunifuTextBox2.Text = (string)order.blocktext;
                    // If halghe is present the label uses the fixed prefix plus its value.
                    // Otherwise dhalghe chooses the text: "dast" and "aviz" each have their own,
                    // and any other value, null included, gets a third.
                    if ((string)order.halghe != null)
                    {
                        this.bunifuLabel3.Text = "حلقه چه " + (string)order.halghe;
                    }
                    else
                    {
                        if((string)order.dhalghe == "dast") { 
                        this.bunifuLabel3.Text = "دستبندی";
                        }
                        else

                        {
                            if ((string)order.dhalghe == "aviz")
                            {
                                this.bunifuLabel3.Text = "آویزی";

                            }
                            else
                            {
                                this.bunifuLabel3.Text = "انگشتری";

                            }
                        }
                        
                    }
                    // The id is kept only after a successful lookup, so a failed fetch leaves the
                    // previous value.
                    orderId = selectedItem.Text;
                    // get_err runs only when classs is "1" and block is "0", and both are compared
                    // as strings.
                    if ((string)order.classs == "1" && (string)order.block == "0")
                    {
                        get_err(selectedItem.Text);
                    }
                    // A photo name is loaded from the service's image folder; otherwise a bundled
                    // resource image is shown.
                    if ((string)order.lphoto != null)
                    {
                        this.pictureBox1.ImageLocation = "http://orders.example/manager/order/Insert/Images/" + (string)order.lphoto;
                    }   
                    else
                    {
                        this.pictureBox1.Image = Gem_box.Properties.Resources.img;
                    }
                    

                    // A non-empty file value is stored in fileUrl and the hidden button is shown
                    // with an animation.
                    if (!string.IsNullOrEmpty((string)order.file))
                    {
                        fileUrl = (string)order.file;
                        bunifuTransition1.ShowSync(bunifuButton3, false);
                    }
                }

                else
                    MessageBox.Show("دریافت با مشکل مواجه شده است لطفا بعدا مجددا امتحان کنید");

            }
            // The stream was disposed above; closing the response releases the connection.
            response.Close();
        }
    }
}
