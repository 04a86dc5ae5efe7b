/*
 * Loads a client's orders from a web endpoint and shows them as icons in listView1 when the search
 * button is clicked. The click handler first calls CheckForInternetConnection, then builds
 * searchUrl from the text box, the dateFilter field, the date picker and two check boxes. It then
 * sends a GET request, parses the JSON reply, and adds one list item for each order whose err is
 * not "2". Each item's text is the order id, its image key depends on send, block and classs, and
 * its tooltip is the order date. searchUrl and dateFilter are fields shared across the partial
 * class; dateFilter is only read here.
 */
using System;
using System.Net;
using System.Windows.Forms;
using Bunifu.UI.WinForms;
using Newtonsoft.Json;
using System.IO;
using Newtonsoft.Json.Serialization;
namespace Gem_box
{
    public partial class train : UserControl
    {
        /// <summary>
        /// Each click rebuilds the list from scratch, so the results of one search never mix with
        /// an earlier one; when offline it only shows a message.
        /// </summary>
        private void bunifuButton1_Click_1(object sender, EventArgs e)
        {
            if (CheckForInternetConnection())
            {
                // Resetting searchUrl to null here stops a previous search's URL from being reused
                // when none of the branches below match.
                listView1.Items.Clear();
                searchUrl = null;
                // Query is picked from four inputs: text box empty or not, dateFilter equal to "1" or
                // not, and the two check boxes. Both boxes checked adds no type parameter,
                // checkbox1 alone adds "&corel=1", and checkbox2 alone adds "&pen=1". For example,
                // text "42" with only checkbox2 checked and dateFilter not "1" gives "...&id=42&pen=1".
                if (this.bunifuTextBox1.Text == "" && dateFilter != "1" && bunifuCheckbox1.Checked && bunifuCheckbox2.Checked)
                {
                    searchUrl = "http://shop.example/manager/order/Get/Get_order_win.php?clientid=" + Form1.clientid;
                }
                else if (this.bunifuTextBox1.Text != "" && dateFilter != "1" && bunifuCheckbox1.Checked && bunifuCheckbox2.Checked == false)
                {
                    searchUrl = "http://shop.example/manager/order/Get/Get_order_win.php?clientid=" + Form1.clientid + "&id=" + this.bunifuTextBox1.Text + "&corel=1";
                }
                else if (this.bunifuTextBox1.Text != "" && dateFilter != "1" && bunifuCheckbox1.Checked && bunifuCheckbox2.Checked)
                {
                    searchUrl = "http://shop.example/manager/order/Get/Get_order_win.php?clientid=" + Form1.clientid + "&id=" + this.bunifuTextBox1.Text;
                }
                else if (this.bunifuTextBox1.Text != "" && dateFilter != "1" && bunifuCheckbox1.Checked == false && bunifuCheckbox2.Checked)
                {
                    searchUrl = "http://shop.example/manager/order/Get/Get_order_win.php?clientid=" + Form1.clientid + "&id=" + this.bunifuTextBox1.Text + "&pen=1";
                }
                else if (this.bunifuTextBox1.Text == "" && dateFilter != "1" && bunifuCheckbox1.Checked && bunifuCheckbox2.Checked == false)
                {
                    searchUrl = "http://shop.example/manager/order/Get/Get_order_win.php?clientid=" + Form1.clientid + "&corel=1";
                }
                else if (this.bunifuTextBox1.Text == "" && dateFilter != "1" && bunifuCheckbox1.Checked == false && bunifuCheckbox2.Checked)
                {
                    searchUrl = "http://shop.example/manager/order/Get/Get_order_win.php?clientid=" + Form1.clientid + "&pen=1";
                }
                else if (this.bunifuTextBox1.Text == "" && dateFilter == "1" && bunifuCheckbox1.Checked && bunifuCheckbox2.Checked)
                {
                    // The picker's Date part drops the time of day, and the "yyyy-MM-dd" format
                    // gives a four-digit year with two-digit month and day, independent of the
                    // control's display format.
                    searchUrl = "http://shop.example/manager/order/Get/Get_order_win.php?clientid=" + Form1.clientid + "&date=" + this.bunifuDatepicker1.Value.Date.ToString("yyyy-MM-dd");
                }
                else if (this.bunifuTextBox1.Text == "" && dateFilter == "1" && bunifuCheckbox1.Checked == false && bunifuCheckbox2.Checked)
                {
                    searchUrl = "http://shop.example/manager/order/Get/Get_order_win.php?clientid=" + Form1.clientid + "&date=" + this.bunifuDatepicker1.Value.Date.ToString("yyyy-MM-dd") + "&pen=1";
                }
                else if (this.bunifuTextBox1.Text == "" && dateFilter == "1" && bunifuCheckbox1.Checked && bunifuCheckbox2.Checked == false)
                {
                    searchUrl = "http://shop.example/manager/order/Get/Get_order_win.php?clientid=" + Form1.clientid + "&date=" + this.bunifuDatepicker1.Value.Date.ToString("yyyy-MM-dd") + "&corel=1";
                }
                else if (this.bunifuTextBox1.Text != "" && dateFilter == "1" && bunifuCheckbox1.Checked && bunifuCheckbox2.Checked)
                {
                    searchUrl = "http://shop.example/manager/order/Get/Get_order_win.php?clientid=" + Form1.clientid + "&id=" + this.bunifuTextBox1.Text + "&date=" + this.bunifuDatepicker1.Value.Date.ToString("yyyy-MM-dd");
                }
                else if (this.bunifuTextBox1.Text != "" && dateFilter == "1" && bunifuCheckbox1.Checked == false && bunifuCheckbox2.Checked)
                {
                    searchUrl = "http://shop.example/manager/order/Get/Get_order_win.php?clientid=" + Form1.clientid + "&id=" + this.bunifuTextBox1.Text + "&date=" + this.bunifuDatepicker1.Value.Date.ToString("yyyy-MM-dd") + "&pen=1";
                }
                else if (this.bunifuTextBox1.Text != "" && dateFilter == "1" && bunifuCheckbox1.Checked && bunifuCheckbox2.Checked == false)
                {
                    searchUrl = "http://shop.example/manager/order/Get/Get_order_win.php?clientid=" + Form1.clientid + "&id=" + this.bunifuTextBox1.Text + "&date=" + this.bunifuDatepicker1.Value.Date.ToString("yyyy-MM-dd") + "&corel=1";
                }
                // With neither check box ticked no branch matches and searchUrl stays null, so no
                // request is sent and the list is left empty.
                if (searchUrl != null)
                {
                    // ShowItemToolTips must be on for the ToolTipText set on each item below to
                    // appear on hover; Clear() here also removes columns, unlike the Items.Clear()
                    // above.
                    listView1.ShowItemToolTips = true;
                    listView1.Clear();
                    WebRequest req = WebRequest.Create(searchUrl);
                    // DefaultCredentials lets the request answer an authentication challenge with
                    // the current Windows user's credentials.
                    req.Credentials = CredentialCache.DefaultCredentials;
                    WebResponse resp;
                    try
                    {
                        // A WebException, raised for network failures and for non-success HTTP
                        // statuses, shows an error message and ends the handler with the list left
                        // empty.
                        resp = req.GetResponse();
                    }
                    catch (WebException)
                    {
                        MessageBox.Show("دریافت با مشکل مواجه شده است لطفا بعدا مجددا امتحان کنید");
                        return;
                    }

                    Console.WriteLine(((HttpWebResponse)resp).StatusDescription);

                    using (Stream stream = resp.GetResponseStream())
                    {

                        StreamReader reader = new StreamReader(stream);
                        string content = reader.ReadToEnd();
                        // With no target type, Json.NET returns a JToken, so the fields of each
                        // order below are read through dynamic member access.
                        dynamic data = JsonConvert.DeserializeObject(content);


                        // Each element is read as an object carrying id, date, err, send, block
                        // and classs values.
                        foreach (var order in data)
                        {


                            // Orders whose err is "2" are skipped and never get a list item.
                            if (order.err != "2")
                            {

                                // The image key comes from three checks: send "no" splits on block
                                // "1" (err icons) versus other values (off icons), and classs "3"
                                // picks the ghalam family over corel. For example, send "no",
                                // block "1", classs "3" gives "ghalamerr.png", while send "yes"
                                // and classs "5" gives "corel.png". These keys must exist in the
                                // list view's image list for an icon to show.
                                if ((string)order.send == "no")
                                {
                                    if ((string)order.block == "1")
                                    {
                                        if ((string)order.classs == "3")
                                        {
                                            listView1.Items.Add((string)order.id, "ghalamerr.png");
                                        }
                                        else
                                        {
                                            listView1.Items.Add((string)order.id, "corelerr.png");
                                        }
                                        // The item just added is always the last one, so Count - 1
                                        // indexes it when setting its tooltip to the order date.
                                        listView1.Items[listView1.Items.Count - 1].ToolTipText = (string)order.date;
                                    }
                                    else
                                    {
                                        if ((string)order.classs == "3")
                                        {
                                            listView1.Items.Add((string)order.id, "ghalamoff.png");
                                        }
                                        else
                                        {
                                            listView1.Items.Add((string)order.id, "coreloff.png");
                                        }
                                        listView1.Items[listView1.Items.Count - 1].ToolTipText = (string)order.date;
                                    }

                                }
                                else
                                {
                                    // This check skips the string cast used elsewhere and compares
                                    // the dynamic value directly; the result is the same image
                                    // choice without the send and block distinctions.
                                    if (order.classs == "3")
                                    {
                                        listView1.Items.Add((string)order.id, "ghalam.png");
                                    }
                                    else
                                    {
                                        listView1.Items.Add((string)order.id, "corel.png");
                                    }
                                    listView1.Items[listView1.Items.Count - 1].ToolTipText = (string)order.date;
                                }

                            }
                        }

                        // Closing the response releases the connection; the stream itself is
                        // disposed by the enclosing using block.
                        resp.Close();
                    }
                }

            }
            else
            {
                // Reached only when the connectivity check fails, so no URL is built and no
                // request is sent.
                MessageBox.Show("ارتباط برقرار نشد اینترنت خود را چک کنید");
            }
        }
    }
}
