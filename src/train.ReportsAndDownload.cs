/*
 * Part of a user control that gets an order's error reports from a web service and shows them in
 * description text boxes. It also lets the user send a new error report and downloads the order's
 * file to disk while showing progress. get_err reads a JSON array and decides which boxes to fill
 * and whether the send controls are enabled. bunifuButton2_Click posts the error text and calls
 * get_data when the server accepts it. Downloads run through a WebClient that reports to Progress
 * and Downloaded, using the shared fields fileUrl and orderId.
 */
namespace Gem_box
{
    using System;
    using System.IO;
    using System.Net;
    using System.Windows.Forms;
    using Bunifu.Framework.UI;
    using Newtonsoft.Json;

    public partial class train : UserControl
    {
        /// <summary>
        /// Requests the error records for id synchronously on the calling thread, so the control
        /// waits until the server answers. On a WebException it shows a message and returns without
        /// touching any text box.
        /// </summary>
        public void get_err(string id)
        {
            WebRequest request = WebRequest.Create("http://orders.example/manager/order/Get/get_error.php?id=" + id);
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
                dynamic reports = JsonConvert.DeserializeObject(responseFromServer);
                // Reports are placed only while bunifuTextBox2 is empty. A report goes to boxes 4
                // and 5 only while both are still empty; after that, reports go to boxes 6 and 7.
                // For example, with three reports, the first fills 4 and 5, the second fills 6 and
                // 7, and the third overwrites 6 and 7.
                foreach (var report in reports)
                {

                    if (bunifuTextBox2.Text == "")
                    {

                        if (bunifuTextBox4.Text == "" && bunifuTextBox5.Text == "")
                        {
                            // A null des or supdes leaves that box's text and Enabled state as
                            // they were, so a report with neither field changes nothing.
                            if ((string)report.des != null)
                            {

                                bunifuTextBox4.Enabled = true;
                                bunifuTextBox4.Text = (string)report.des;
                            }
                            if ((string)report.supdes != null)
                            {

                                bunifuTextBox5.Enabled = true;
                                bunifuTextBox5.Text = (string)report.supdes;
                            }
                        }
                        else
                        {
                            if ((string)report.des != null)
                            {

                                bunifuTextBox6.Enabled = true;
                                bunifuTextBox6.Text = (string)report.des;
                            }
                            if ((string)report.supdes != null)
                            {

                                bunifuTextBox7.Enabled = true;
                                bunifuTextBox7.Text = (string)report.supdes;
                            }
                        }

                    }


                }
                // The send controls are enabled either when there is no first description yet, or
                // when the first pair is complete and no second description exists. This block
                // only ever enables them and never disables them. For example, with boxes 4 and 5
                // filled and box 6 empty they are enabled, but a filled box 6 leaves them
                // unchanged.
                if (bunifuTextBox4.Text == "")
                {

                    bunifuTextBox8.Enabled = true;
                    bunifuButton2.Enabled = true;

                }
                else if (bunifuTextBox4.Text != "" && bunifuTextBox5.Text != "" && bunifuTextBox6.Text == "")
                {
                    bunifuTextBox8.Enabled = true;
                    bunifuButton2.Enabled = true;
                }
                response.Close();
            }


        }
        /// <summary>
        /// Shows the reset button once the search text is non-empty. Clearing the text does not
        /// hide the button again.
        /// </summary>
        private void bunifuTextBox1_TextChanged(object sender, EventArgs e)
        {

            if (bunifuTextBox1.Text != "")
            {

                bunifuImageButton1.Visible = true;
            }
        }

        /// <summary>
        /// Any date change marks the date filter as active and shows the reset button.
        /// </summary>
        private void bunifuDatepicker1_onValueChanged(object sender, EventArgs e)
        {
            dateFilter = "1";
            bunifuImageButton1.Visible = true;
            // The limit is 150 days before today. An earlier date only brings up a warning, and
            // the chosen value and dateFilter "1" are kept.
            if (bunifuDatepicker1.Value < DateTime.Today.AddDays(-150))
            {

                MessageBox.Show("تنها فایل های تا 5 ماه گذشته قابل مشاهده است");

            }
        }

        /// <summary>
        /// Any change of this checkbox, to checked or unchecked, shows the reset button.
        /// </summary>
        private void bunifuCheckbox1_OnChange(object sender, EventArgs e)
        {

            bunifuImageButton1.Visible = true;
        }

        /// <summary>
        /// Behaves the same as the first checkbox handler.
        /// </summary>
        private void bunifuCheckbox2_OnChange(object sender, EventArgs e)
        {

            bunifuImageButton1.Visible = true;
        }

        private void pictureBox1_MouseEnter(object sender, EventArgs e)
        {

        }



        private void bunifuButton3_Click(object sender, EventArgs e)
        {
            // Compares the third dot-separated piece of fileUrl exactly, case included, so "jpg" or any
            // other value takes the zip branch below.
            if (fileUrl.Split('.')[2] == "JPG")
            {
                // Both branches differ only in the save dialog's filter, which decides the
                // extension offered for the saved file.
                try
                {
                    SaveFileDialog saveFileDialog1 = new SaveFileDialog();
                    saveFileDialog1.Filter = "JPG|*.jpg";
                    // The order id is the default file name, and the dialog supplies the extension
                    // from the filter.
                    saveFileDialog1.FileName = orderId;
                    if (saveFileDialog1.ShowDialog() == DialogResult.OK)
                    {
                        bunifuProgressBar1.Value = 0;
                        var client = new WebClient();
                        var uri = new Uri(fileUrl, UriKind.Absolute);
                        // here we register to progress changed
                        client.DownloadProgressChanged += Progress;
                        // a failed download is reported here, not by the catch below
                        client.DownloadFileCompleted += Downloaded;
                        // and we kick of the async download
                        client.DownloadFileAsync(uri, saveFileDialog1.FileName);
                    }
                }
                catch (Exception err)
                {
                    Form2 form = new Form2("فایل دانلودی وجود ندارد یا اشکالی در دانلود وجود دارد");
                    form.Show();
                }

            }
            else
            {
                // Same steps as the JPG branch, with the dialog offering a zip file instead.
                try
                {
                    SaveFileDialog saveFileDialog1 = new SaveFileDialog();
                    saveFileDialog1.Filter = "Zip|*.zip";
                    saveFileDialog1.FileName = orderId;
                    if (saveFileDialog1.ShowDialog() == DialogResult.OK)
                    {
                        bunifuProgressBar1.Value = 0;
                        var client = new WebClient();
                        var uri = new Uri(fileUrl, UriKind.Absolute);
                        // here we register to progress changed
                        client.DownloadProgressChanged += Progress;
                        // a failed download is reported here, not by the catch below
                        client.DownloadFileCompleted += Downloaded;
                        // and we kick of the async download
                        client.DownloadFileAsync(uri, saveFileDialog1.FileName);
                    }
                }
                catch (Exception err)
                {
                    Form2 form = new Form2("فایل دانلودی وجود ندارد یا اشکالی در دانلود وجود دارد");
                    form.Show();
                }
            }


        }
        private void Progress(object sender, DownloadProgressChangedEventArgs e)
        {
            // Called each time the WebClient reports progress, so the bar follows the download
            // percentage.
            bunifuProgressBar1.Value = e.ProgressPercentage;
        }
        /// <summary>
        /// Reports only failures. A successful download gives no message.
        /// </summary>
        private void Downloaded(object sender, System.ComponentModel.AsyncCompletedEventArgs e)
        {
            if (e.Error != null)
            {
                Form2 form = new Form2("فایل دانلودی وجود ندارد یا اشکالی در دانلود وجود دارد");
                form.Show();
            }
        }

        private void bunifuButton2_Click(object sender, EventArgs e)
        {
            // Only the error text is escaped with EscapeDataString, and a null text is sent as an
            // empty value. orderId goes into the query as it stands.
            WebRequest request = WebRequest.Create("http://www.orders.example/manager/order/Error/send_error_win.php?id="+orderId+"&error=" + Uri.EscapeDataString(bunifuTextBox8.Text ?? "") );
            // If required by the server, set the credentials.
            request.Credentials = CredentialCache.DefaultCredentials;
            // Get the response.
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
                // Stripping the brackets turns a one-element array reply into a single object, so
                // that reply.code can be read.
                responseFromServer = responseFromServer.Replace("[", "");
                responseFromServer = responseFromServer.Replace("]", "");
                dynamic reply = JsonConvert.DeserializeObject(responseFromServer);
                // Any value other than exactly "true", including a missing code field, takes the
                // refusal branch.
                if ((string)reply.code == "true")
                {
                    Form2 form = new Form2("ثبت خرابی انجام شد طرح روی همین فایل جایگذین خواهد شد");
                    form.Show();
                    // Reloads the control's data so that the newly recorded error is shown.
                    this.get_data();
                }
                else
                {
                    Form2 form = new Form2("شما بیش از 2 بار برای ثبت خرابی اقدام کرده اید");
                    form.Show();
                }
            }
            // The response is closed after the using block has disposed its stream.
            response.Close();
        }

        private void bunifuImageButton1_Click(object sender, EventArgs e)
        {
            // The value is set before dateFilter is reset, because changing it can raise onValueChanged,
            // which sets dateFilter to "1". Assigning "0" afterwards keeps the reset.
            bunifuDatepicker1.Value = DateTime.Now;
            // Clearing the text raises TextChanged, but that handler does nothing for empty text,
            // so the button's visibility is unaffected here.
            bunifuTextBox1.Text = "";
            dateFilter = "0";
            // Both checkboxes are returned to checked, which is their reset state here.
            bunifuCheckbox1.Checked = true;
            bunifuCheckbox2.Checked = true;

        }
    }
}
