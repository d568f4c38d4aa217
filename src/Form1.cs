using Microsoft.Win32;
using System;
using System.Drawing;
using System.IO;
using System.Net;
using System.Text;
using System.Threading;
using System.Windows.Forms;

namespace Reset4PC
{
    public partial class Form1 : Form
    {
        public string resetSuccess = " 重設成功！";
        public string resetNoData = " 本機未註冊！重設失敗！";
        public string resetfailed = " 連線失敗或是請先關閉防毒軟體！";
        public string[] items = {"全選", "PC001：電子聖經（新舊約聖經恢復本）", "PC002：電子詩歌", "PC003：電子書報（新舊約生命讀經）", "PC004：電子書報（倪柝聲文集）", 
                          "PC005：電子書報（十大類）", "PC006：晨興聖言",  "PC012：有聲書朗讀套件", "PC005-01：電子書報（福音類）",
                          "PC005-02：電子書報（造就類）", "PC005-03：電子書報（教會事奉類）", "PC005-04：電子書報（讀經類）", 
                          "PC005-05：電子書報（傳記文集類）", "PC005-06：電子書報（代售類）", "PC005-07：電子書報（期刊類）",
                          "PC005-08：電子書報（單張類）",  "PC005-09：電子書報（初信餧養365題）", "PC005-10：電子書報（屬靈書報500題）",
                         "PC006-2012：晨興聖言2012", "PC006-2013：晨興聖言2013", "PC006-2014：晨興聖言2014",
                         "PC006-2015：晨興聖言2015", "PC006-2016：晨興聖言2016", "PC006-2017：晨興聖言2017",
                         "PC006-2018：晨興聖言2018", "PC006-2019：晨興聖言2019", "PC006-2020：晨興聖言2020",
                         "PC006-2021：晨興聖言2021", "PC006-2022：晨興聖言2022", "PC006-2023：晨興聖言2023",
                         "PC006-2024：晨興聖言2024", "PC006-2025：晨興聖言2025", "PC006-2026：晨興聖言2026",
                         "PC006-2027：晨興聖言2027", "PC006-2028：晨興聖言2028", "PC006-2029：晨興聖言2029",
                         "PC006-2030：晨興聖言2030"
        };

        public Form1()
        {
            Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo("en", true);
            InitializeComponent();
            checkedListBox1.Select();
        }

        private void Form1_Load(object sender, EventArgs e)
        {
            string[] pList = { items[0], items[1], items[2], items[3], items[4], 
                            items[5], items[6], items[7] };
            int i = 0;
            foreach (string item in pList)
            {
                i++;
                checkedListBox1.Items.Add(item);
                checkedListBox1.TabIndex = i;
            }
        }

        private void textBox1_TextChanged(object sender, EventArgs e)
        {
            
        }

        private void textBox1_Click(object sender, EventArgs e)
        {
            if (textBox1.ForeColor == Color.LightGray)
            {
                textBox1.Text = "";
            }
            textBox1.ForeColor = Color.Black;
        }

        private bool resetReg(string webini, string PD, string Bx,int i)
        {
            //呼叫php放到重設資料庫與註冊碼
            HttpWebRequest Wrequest = (HttpWebRequest)WebRequest.Create(webini + PD + "&PNumber=" + textBox1.Text + "&Bx=" + Bx);
            Wrequest.Method = "POST";
            using (WebResponse response = Wrequest.GetResponse())
            {
                string results = new StreamReader(response.GetResponseStream(), Encoding.UTF8).ReadToEnd();
                if (results.Contains("註冊碼重設成功") || results.Contains("<center>") || results.Contains("</center>") || results.Length == 142)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
        }

        private void button1_Click(object sender, EventArgs e)
        {
            listBox1.Items.Clear();
            string webini = "http://products.example/~webadm/eProduct/admin/ResetREG4pc.php?PD=";
            string PD = "";
            //防呆判斷有無選擇
            if (checkedListBox1.CheckedItems.Count < 1)
            {
                listBox1.Items.Add("未選擇應用程式！\r\n");
            }
            if (textBox1.Text.Trim().Length < 1)
            {
                listBox1.Items.Add("未輸入序號！");
                return;
            }
            if (textBox1.Text.Trim().Length != 16)
            {
                listBox1.Items.Add("序號錯誤！");
                return;
            }
            for (int i = 1; i < checkedListBox1.Items.Count; i++)
            {
                if (checkedListBox1.GetItemChecked(i))
                {
                    //產品位置
                    switch (i)
                    {
                        case 1:
                            PD = "e-BIBLE_PC"; //聖經
                            break;
                        case 2:
                            PD = "e-HYMNS_PC"; //詩歌
                            break;
                        case 3:
                            PD = "e-LS_PC"; //書報-新舊約生命讀經
                            break;
                        case 4:
                            PD = "e-NEE_PC"; //書報-倪柝聲文集
                            break;
                        case 5:
                            PD = "e-SBOOKS01_PC"; //書報-十大類
                            break;
                        case 6:
                            PD = "e-MR2012_PC"; //晨興聖言
                            break;
                        case 7:
                            PD = "e-TTS_PC"; //有聲書朗讀套件
                            break;
                    }
                    string pNumber = i.ToString();
                    try
                    {
                        #region 彙整應用程式的判斷重設與註冊碼
                        
                        #region pNumber=1聖經

                        //pNumber=1聖經
                        if (pNumber == "1")
                        {
                            RegistryKey Key = Registry.LocalMachine.OpenSubKey(@"Software\TELVANIA\Gospel Reader V1.0\", true);
                            if (Key != null)
                            {
                                if (Key.GetValue("SerialNumber") != null && Key.GetValue("SerialNumber").ToString().Trim().Length > 0)
                                {
                                    string url = "http://products.example/~webadm/eProduct/admin/show_reg_List.php?search=YES&fields=Field0D&values="
                                        + Key.GetValue("SerialNumber").ToString().Trim() + "&SEARCH_Field0F=e-BIBLE_PC";
                                    string result = GetUrltoHtml(url, "big5");
                                    if (result.Length > 0)
                                    {
                                        string[] tempResult = result.Split(new string[] { "PC001</td>" }, StringSplitOptions.None);
                                        //查有序號幾個字，截取出序號
                                        if (tempResult.Length > 1)
                                        {
                                            tempResult = tempResult[1].Split(new string[] { "</td>" }, StringSplitOptions.None);
                                            result = tempResult[0];
                                            result = result.Replace("<td bgcolor=#DDDDDD class=t10>", "");
                                            result = result.Replace("<font color=red>", "");
                                            result = result.Replace("<U>", "");
                                            result = result.Replace("</U>", "");
                                            result = result.Replace("</font>", "");
                                            result = result.Replace("\r", "").Replace("\n", "").Replace("\t", "");
                                            if (result == textBox1.Text)
                                            {
                                                if (resetReg(webini, PD, pNumber, i))
                                                {
                                                    //刪除本機註冊碼
                                                    Key.DeleteValue("SerialNumber");
                                                    //清除暫存
                                                    if (Directory.Exists(@"C:/Users/" + Environment.UserName + "/AppData/Local/MELDANO"))
                                                    {
                                                        Directory.Delete(@"C:/Users/" + Environment.UserName + "/AppData/Local/MELDANO", true);
                                                    }
                                                    if (Directory.Exists(@"C:/Documents And Settings/" + Environment.UserName + "/Local Settings/Application Data/MELDANO"))
                                                    {
                                                        Directory.Delete(@"C:/Documents And Settings/" + Environment.UserName + "/Local Settings/Application Data/MELDANO", true);
                                                    }
                                                    listBox1.Items.Add(checkedListBox1.Items[i] + resetSuccess + "\r\n");//成功訊息
                                                }
                                            }
                                            else
                                            {
                                                listBox1.Items.Add(checkedListBox1.Items[i] + "註冊序號為" + result + "\r\n");   //註冊訊息
                                            }
                                        }
                                        else
                                        {
                                            listBox1.Items.Add(checkedListBox1.Items[i] + resetfailed + "\r\n");//失敗訊息
                                        }
                                    }
                                    else
                                    {
                                        listBox1.Items.Add(checkedListBox1.Items[i] + resetfailed + "\r\n");//失敗訊息
                                    }
                                }
                                else
                                {
                                    listBox1.Items.Add(checkedListBox1.Items[i] + resetNoData + "\r\n");//失敗訊息//未註冊
                                }
                            }
                            else //找不到32bit OS系統登錄檔
                            {
                                string Exist32 = "";
                                string Exist64 = "";
                                ///基礎助手32位元在64位元windowR的位置
                                 Key = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\WOW6432Node\TELVANIA\Gospel Reader V1.0\", true);
                                if (Key != null)
                                {
                                    if (Key.GetValue("SerialNumber") != null && Key.GetValue("SerialNumber").ToString().Trim().Length > 0)
                                    {
                                        string url = "http://products.example/~webadm/eProduct/admin/show_reg_List.php?search=YES&fields=Field0D&values="
                                        + Key.GetValue("SerialNumber").ToString().Trim() + "&SEARCH_Field0F=e-BIBLE_PC";
                                        string result = GetUrltoHtml(url, "big5");
                                        if (result.Length > 0)
                                        {
                                            string[] tempResult = result.Split(new string[] { "PC001</td>" }, StringSplitOptions.None);
                                            //查有序號幾個字，截取出序號
                                            if (tempResult.Length > 1)
                                            {
                                                tempResult = tempResult[1].Split(new string[] { "</td>" }, StringSplitOptions.None);
                                                result = tempResult[0];
                                                result = result.Replace("<td bgcolor=#DDDDDD class=t10>", "");
                                                result = result.Replace("<font color=red>", "");
                                                result = result.Replace("<U>", "");
                                                result = result.Replace("</U>", "");
                                                result = result.Replace("</font>", "");
                                                result = result.Replace("\r", "").Replace("\n", "").Replace("\t", "");
                                                if (result == textBox1.Text)
                                                {
                                                    if (resetReg(webini, PD, pNumber, i))
                                                    {
                                                        //刪除本機註冊碼
                                                        Key.DeleteValue("SerialNumber");
                                                        //清除暫存
                                                        if (Directory.Exists(@"C:/Users/" + Environment.UserName + "/AppData/Local/MELDANO"))
                                                        {
                                                            Directory.Delete(@"C:/Users/" + Environment.UserName + "/AppData/Local/MELDANO", true);
                                                        }
                                                        Exist32 = resetSuccess;//成功訊息
                                                    }
                                                    else
                                                    {
                                                        Exist32 = resetfailed;
                                                    }
                                                }
                                                else
                                                {
                                                    Exist32 = checkedListBox1.Items[i] + "註冊序號為" + result;
                                                }
                                            }
                                            else
                                            {
                                                listBox1.Items.Add(checkedListBox1.Items[i] + resetfailed + "\r\n");//失敗訊息
                                            }
                                        }
                                        else
                                        {
                                            Exist32 = resetfailed;
                                        }
                                    }
                                    else
                                    {
                                        Exist32 = resetNoData;//失敗訊息//未註冊
                                    }
                                }
                                //登錄檔內福音速讀 Gospel Reader 相關路徑
                                Key = Registry.CurrentUser.OpenSubKey(@"Software\Classes\VirtualStore\MACHINE\SOFTWARE\WOW6432Node\TELVANIA\Gospel Reader V1.0\", true);
                                if (Key != null)
                                {
                                    if (Key.GetValue("SerialNumber") != null && Key.GetValue("SerialNumber").ToString().Trim().Length > 0)
                                    {
                                        string url = "http://products.example/~webadm/eProduct/admin/show_reg_List.php?search=YES&fields=Field0D&values="
                                        + Key.GetValue("SerialNumber").ToString().Trim() + "&SEARCH_Field0F=e-BIBLE_PC";
                                        string result = GetUrltoHtml(url, "big5");
                                        if (result.Length > 0)
                                        {
                                            string[] tempResult = result.Split(new string[] { "PC001</td>" }, StringSplitOptions.None);
                                            //查有序號幾個字，截取出序號
                                            if (tempResult.Length > 1)
                                            {
                                                tempResult = tempResult[1].Split(new string[] { "</td>" }, StringSplitOptions.None);
                                                result = tempResult[0];
                                                result = result.Replace("<td bgcolor=#DDDDDD class=t10>", "");
                                                result = result.Replace("<font color=red>", "");
                                                result = result.Replace("<U>", "");
                                                result = result.Replace("</U>", "");
                                                result = result.Replace("</font>", "");
                                                result = result.Replace("\r", "").Replace("\n", "").Replace("\t", "");
                                                if (result == textBox1.Text)
                                                {
                                                    if (resetReg(webini, PD, pNumber, i))
                                                    {
                                                        //刪除本機註冊碼
                                                        Key.DeleteValue("SerialNumber");
                                                        //清除暫存
                                                        if (Directory.Exists(@"C:/Users/" + Environment.UserName + "/AppData/Local/MELDANO"))
                                                        {
                                                            Directory.Delete(@"C:/Users/" + Environment.UserName + "/AppData/Local/MELDANO", true);
                                                        }
                                                        Exist64 = resetSuccess;//成功訊息
                                                    }
                                                    else
                                                    {
                                                        Exist64 = resetfailed;
                                                    }
                                                }
                                                else
                                                {
                                                    Exist64 = checkedListBox1.Items[i] + "註冊序號為" + result;
                                                }
                                            }
                                            else
                                            {
                                                listBox1.Items.Add(checkedListBox1.Items[i] + resetfailed + "\r\n");//失敗訊息
                                            }
                                        }
                                        else
                                        {
                                            Exist64 = resetfailed;
                                        }
                                    }
                                    else
                                    {
                                        Exist64 = resetNoData;//失敗訊息//未註冊
                                    }
                                }
                                //判斷訊息
                                if (Exist64.Contains("註冊序號為") || Exist32.Contains("註冊序號為"))
                                {
                                    listBox1.Items.Add((Exist32.Contains("註冊序號為") ? Exist32 : Exist64) + "\r\n");
                                }
                                else if (Exist64 == resetSuccess || Exist32 == resetSuccess)
                                {
                                    listBox1.Items.Add(checkedListBox1.Items[i] + resetSuccess + "\r\n");
                                }
                                else if (Exist64 == resetNoData || Exist32 == resetNoData)
                                {
                                    listBox1.Items.Add(checkedListBox1.Items[i] + resetNoData + "\r\n");
                                }
                                else
                                {
                                    listBox1.Items.Add(checkedListBox1.Items[i] + resetfailed + "\r\n");
                                }
                            }
                            if (Key != null)
                            {
                                Key.Close();
                            }
                        }
                        #endregion pNumberb=1
                        else if (pNumber == "7")
                        {
                            #region pNumber=7有聲書朗讀套件

                             RegistryKey Key = Registry.LocalMachine.OpenSubKey(@"Software\TELVANIA\Gospel eTTS V1.0\", true);
                            if (Key == null)//判斷32位程式
                            {
                                #region 基礎助手32位元在64位元windowR的位置
                                Key = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\WOW6432Node\TELVANIA\Gospel eTTS V1.0\", true);
                               #endregion 
                            }
                            if (Key != null)
                            {
                                if (Key.GetValue("SerialNumber") != null && Key.GetValue("SerialNumber").ToString().Trim().Length > 0)
                                {
                                    string url = "http://products.example/~webadm/eProduct/admin/show_reg_List.php?search=YES&fields=Field0D&values="
                                        + Key.GetValue("SerialNumber").ToString().Trim() + "&SEARCH_Field0F=e-TTS_PC";
                                    string result = GetUrltoHtml(url, "big5");
                                    if (result.Length > 0)
                                    {
                                        string[] tempResult = result.Split(new string[] { "PC012</td>" }, StringSplitOptions.None);
                                        //查有序號幾個字，截取出序號
                                        if (tempResult.Length > 1)
                                        {
                                            tempResult = tempResult[1].Split(new string[] { "</td>" }, StringSplitOptions.None);
                                            result = tempResult[0];
                                            result = result.Replace("<td bgcolor=#DDDDDD class=t10>", "");
                                            result = result.Replace("<font color=red>", "");
                                            result = result.Replace("<U>", "");
                                            result = result.Replace("</U>", "");
                                            result = result.Replace("</font>", "");
                                            result = result.Replace("\r", "").Replace("\n", "").Replace("\t", "");
                                            if (result == textBox1.Text)
                                            {
                                                if (resetReg(webini, PD, "2", i))
                                                {
                                                    //刪除本機註冊碼
                                                    Key.DeleteValue("SerialNumber");
                                                    //清除暫存
                                                    if (Directory.Exists(@"C:/Users/" + Environment.UserName + "/AppData/Local/MELDANO"))
                                                    {
                                                        Directory.Delete(@"C:/Users/" + Environment.UserName + "/AppData/Local/MELDANO", true);
                                                    }
                                                    if (Directory.Exists(@"C:/Documents And Settings/" + Environment.UserName + "/Local Settings/Application Data/MELDANO"))
                                                    {
                                                        Directory.Delete(@"C:/Documents And Settings/" + Environment.UserName + "/Local Settings/Application Data/MELDANO", true);
                                                    }
                                                    listBox1.Items.Add(checkedListBox1.Items[i] + resetSuccess + "\r\n");//成功訊息
                                                }
                                                else
                                                {
                                                    listBox1.Items.Add(checkedListBox1.Items[i] + resetfailed + "\r\n");//失敗訊息
                                                }
                                            }
                                            else
                                            {
                                                listBox1.Items.Add(checkedListBox1.Items[i] + "註冊序號為" + result + "\r\n");   //註冊訊息
                                            }
                                        }
                                        else
                                        {
                                            listBox1.Items.Add(checkedListBox1.Items[i] + resetfailed + "\r\n");//失敗訊息
                                        }
                                    }
                                    else
                                    {
                                        listBox1.Items.Add(checkedListBox1.Items[i] + resetfailed + "\r\n");//失敗訊息
                                    }
                                }
                                else
                                {
                                    listBox1.Items.Add(checkedListBox1.Items[i] + resetNoData + "\r\n");//失敗訊息//未註冊
                                }
                            }
                            else
                            {
                                listBox1.Items.Add(checkedListBox1.Items[i] + resetNoData + "\r\n");//失敗訊息//未註冊
                            }
                            if (Key != null)
                            {
                                Key.Close();
                            }
                            #endregion
                        }

                        #region pNumber=3生命讀經

                        //pNumber=3生命讀經
                        else if (pNumber == "3")
                        {
                            RegistryKey Key = Registry.CurrentUser.OpenSubKey(@"Software\TELVANIA\Gospel eLifeStudy V1.0\", true);
                            if (Key != null)
                            {
                                if (Key.GetValue("SerialNumber") != null && Key.GetValue("SerialNumber").ToString().Trim().Length > 0)
                                {
                                    string url = "http://products.example/~webadm/eProduct/admin/show_reg_List.php?search=YES&fields=Field0D&values="
                                        + Key.GetValue("SerialNumber").ToString().Trim() + "&SEARCH_Field0F=e-LS_PC";
                                    string result = GetUrltoHtml(url, "big5");
                                    if (result.Length > 0)
                                    {
                                        string[] tempResult = result.Split(new string[] { "PC003</td>" }, StringSplitOptions.None);
                                        //查有序號幾個字，截取出序號
                                        if (tempResult.Length > 1)
                                        {
                                            tempResult = tempResult[1].Split(new string[] { "</td>" }, StringSplitOptions.None);
                                            result = tempResult[0];
                                            result = result.Replace("<td bgcolor=#DDDDDD class=t10>", "");
                                            result = result.Replace("<font color=red>", "");
                                            result = result.Replace("<U>", "");
                                            result = result.Replace("</U>", "");
                                            result = result.Replace("</font>", "");
                                            result = result.Replace("\r", "").Replace("\n", "").Replace("\t", "");
                                            if (result.Equals(textBox1.Text))
                                            {
                                                if (resetReg(webini, PD, pNumber, i))
                                                {
                                                    //刪除本機註冊碼
                                                    Key.DeleteValue("SerialNumber");
                                                    //清除暫存
                                                    if (Directory.Exists(@"C:/Users/" + Environment.UserName + "/AppData/Local/selbeto"))
                                                    {
                                                        Directory.Delete(@"C:/Users/" + Environment.UserName + "/AppData/Local/selbeto", true);
                                                    }
                                                    if (Directory.Exists(@"C:/Users/" + Environment.UserName + "/AppData/Local/cynetra_與_肯達科技股份有限公司"))
                                                    {
                                                        Directory.Delete(@"C:/Users/" + Environment.UserName + "/AppData/Local/cynetra_與_肯達科技股份有限公司", true);
                                                    }
                                                    if (Directory.Exists(@"C:/Users/" + Environment.UserName + "/AppData/Local/SYVANIA"))
                                                    {
                                                        Directory.Delete(@"C:/Users/" + Environment.UserName + "/AppData/Local/SYVANIA", true);
                                                    }
                                                    if (Directory.Exists(@"C:/Documents And Settings/" + Environment.UserName + "/Local Settings/Application Data/selbeto"))
                                                    {
                                                        Directory.Delete(@"C:/Documents And Settings/" + Environment.UserName + "/Local Settings/Application Data/selbeto", true);
                                                    }
                                                    if (Directory.Exists(@"C:/Documents And Settings/" + Environment.UserName + "/Local Settings/Application Data/cynetra_與_肯達科技股份有限公司"))
                                                    {
                                                        Directory.Delete(@"C:/Documents And Settings/" + Environment.UserName + "/Local Settings/Application Data/cynetra_與_肯達科技股份有限公司", true);
                                                    }
                                                    if (Directory.Exists(@"C:/Documents And Settings/" + Environment.UserName + "/Local Settings/Application Data/SYVANIA"))
                                                    {
                                                        Directory.Delete(@"C:/Documents And Settings/" + Environment.UserName + "/Local Settings/Application Data/SYVANIA", true);
                                                    }
                                                    listBox1.Items.Add(checkedListBox1.Items[i] + resetSuccess + "\r\n");//成功訊息
                                                }
                                                else
                                                {
                                                    listBox1.Items.Add(checkedListBox1.Items[i] + resetfailed + "\r\n");//失敗訊息
                                                }
                                            }
                                            else
                                            {
                                                listBox1.Items.Add(checkedListBox1.Items[i] + "註冊序號為" + result + "\r\n");   //註冊訊息
                                            }
                                        }
                                        else
                                        {
                                            listBox1.Items.Add(checkedListBox1.Items[i] + resetfailed + "\r\n");//失敗訊息
                                        }
                                    }
                                    else
                                    {
                                        listBox1.Items.Add(checkedListBox1.Items[i] + resetfailed + "\r\n");//失敗訊息
                                    }
                                }
                                else
                                {
                                    listBox1.Items.Add(checkedListBox1.Items[i] + resetNoData + "\r\n");//失敗訊息//未註冊
                                }
                            }
                            else
                            {
                                listBox1.Items.Add(checkedListBox1.Items[i] + resetNoData + "\r\n");//失敗訊息//未註冊
                            }
                            if (Key != null)
                            {     
                                Key.Close();
                            }
                        }
                        #endregion pNumber=3

                        #region pNumber=4倪柝聲文集
                        //pNumber=4倪柝聲文集
                        else if (pNumber == "4")
                        {
                            RegistryKey Key = Registry.CurrentUser.OpenSubKey(@"Software\TELVANIA\Gospel eNEE V1.0\", true);
                            if (Key != null)
                            {
                                if (Key.GetValue("SerialNumber") != null && Key.GetValue("SerialNumber").ToString().Trim().Length > 0)
                                {
                                    string url = "http://products.example/~webadm/eProduct/admin/show_reg_List.php?search=YES&fields=Field0D&values="
                                        + Key.GetValue("SerialNumber").ToString().Trim() + "&SEARCH_Field0F=e-NEE_PC";
                                    string result = GetUrltoHtml(url, "big5");
                                    if (result.Length > 0)
                                    {
                                        string[] tempResult = result.Split(new string[] { "PC004</td>" }, StringSplitOptions.None);
                                        //查有序號幾個字，截取出序號
                                        if (tempResult.Length > 1)
                                        {
                                            tempResult = tempResult[1].Split(new string[] { "</td>" }, StringSplitOptions.None);
                                            result = tempResult[0];
                                            result = result.Replace("<td bgcolor=#DDDDDD class=t10>", "");
                                            result = result.Replace("<font color=red>", "");
                                            result = result.Replace("<U>", "");
                                            result = result.Replace("</U>", "");
                                            result = result.Replace("</font>", "");
                                            result = result.Replace("\r", "").Replace("\n", "").Replace("\t", "");
                                            if (result == textBox1.Text)
                                            {
                                                if (resetReg(webini, PD, pNumber, i))
                                                {
                                                    //刪除本機註冊碼
                                                    Key.DeleteValue("SerialNumber");
                                                    //清除暫存
                                                    if (Directory.Exists(@"C:/Users/" + Environment.UserName + "/AppData/Local/selbeto"))
                                                    {
                                                        Directory.Delete(@"C:/Users/" + Environment.UserName + "/AppData/Local/selbeto", true);
                                                    }
                                                    if (Directory.Exists(@"C:/Users/" + Environment.UserName + "/AppData/Local/SYVANIA"))
                                                    {
                                                        Directory.Delete(@"C:/Users/" + Environment.UserName + "/AppData/Local/SYVANIA", true);
                                                    }
                                                    if (Directory.Exists(@"C:/Documents And Settings/" + Environment.UserName + "/Local Settings/Application Data/selbeto"))
                                                    {
                                                        Directory.Delete(@"C:/Documents And Settings/" + Environment.UserName + "/Local Settings/Application Data/selbeto", true);
                                                    }
                                                    if (Directory.Exists(@"C:/Documents And Settings/" + Environment.UserName + "/Local Settings/Application Data/cynetra_與_肯達科技股份有限公司"))
                                                    {
                                                        Directory.Delete(@"C:/Documents And Settings/" + Environment.UserName + "/Local Settings/Application Data/cynetra_與_肯達科技股份有限公司", true);
                                                    }
                                                    if (Directory.Exists(@"C:/Documents And Settings/" + Environment.UserName + "/Local Settings/Application Data/SYVANIA"))
                                                    {
                                                        Directory.Delete(@"C:/Documents And Settings/" + Environment.UserName + "/Local Settings/Application Data/SYVANIA", true);
                                                    }
                                                    listBox1.Items.Add(checkedListBox1.Items[i] + resetSuccess + "\r\n");//成功訊息
                                                }
                                                else
                                                {
                                                    listBox1.Items.Add(checkedListBox1.Items[i] + resetfailed + "\r\n");//失敗訊息
                                                }
                                            }
                                            else
                                            {
                                                listBox1.Items.Add(checkedListBox1.Items[i] + "註冊序號為" + result + "\r\n");   //註冊訊息
                                            }
                                        }
                                        else
                                        {
                                            listBox1.Items.Add(checkedListBox1.Items[i] + resetfailed + "\r\n");//失敗訊息
                                        }
                                    }
                                    else
                                    {
                                        listBox1.Items.Add(checkedListBox1.Items[i] + resetfailed + "\r\n");//失敗訊息
                                    }
                                }
                                else
                                {
                                    listBox1.Items.Add(checkedListBox1.Items[i] + resetNoData + "\r\n");//失敗訊息//未註冊
                                }
                            }
                            else
                            {
                                listBox1.Items.Add(checkedListBox1.Items[i] + resetNoData + "\r\n");//失敗訊息//未註冊
                            }
                            if (Key != null)
                            {     
                                Key.Close();
                            }
                        }

                        #endregion pNumber=4

                        #region pNumber=2詩歌

                        //pNumber=2詩歌
                        else if (pNumber == "2")
                        {
                            RegistryKey Key = Registry.CurrentUser.OpenSubKey(@"Software\TELVANIA\Gospel eHymnal V1.0\", true);
                            if (Key != null)
                            {
                                if (Key.GetValue("SerialNumber") != null && Key.GetValue("SerialNumber").ToString().Trim().Length > 0)
                                {
                                    string url = "http://products.example/~webadm/eProduct/admin/show_reg_List.php?search=YES&fields=Field0D&values="
                                        + Key.GetValue("SerialNumber").ToString().Trim() + "&SEARCH_Field0F=e-HYMNS_PC";
                                    string result = GetUrltoHtml(url, "big5");
                                    if (result.Length > 0)
                                    {
                                        string[] tempResult = result.Split(new string[] { "PC002</td>" }, StringSplitOptions.None);
                                        //查有序號幾個字，截取出序號
                                        if (tempResult.Length > 1)
                                        {
                                            tempResult = tempResult[1].Split(new string[] { "</td>" }, StringSplitOptions.None);
                                            result = tempResult[0];
                                            result = result.Replace("<td bgcolor=#DDDDDD class=t10>", "");
                                            result = result.Replace("<font color=red>", "");
                                            result = result.Replace("<U>", "");
                                            result = result.Replace("</U>", "");
                                            result = result.Replace("</font>", "");
                                            result = result.Replace("\r", "").Replace("\n", "").Replace("\t", "");
                                            if (result == textBox1.Text)
                                            {
                                                if (resetReg(webini, PD, "5", i))
                                                {
                                                    //刪除本機註冊碼
                                                    Key.DeleteValue("SerialNumber");
                                                    //清除暫存
                                                    if (Directory.Exists(@"C:/Users/" + Environment.UserName + "/AppData/Local/selbeto"))
                                                    {
                                                        Directory.Delete(@"C:/Users/" + Environment.UserName + "/AppData/Local/selbeto", true);
                                                    }
                                                    if (Directory.Exists(@"C:/Users/" + Environment.UserName + "/AppData/Local/SYVANIA"))
                                                    {
                                                        Directory.Delete(@"C:/Users/" + Environment.UserName + "/AppData/Local/SYVANIA", true);
                                                    }
                                                    if (Directory.Exists(@"C:/Documents And Settings/" + Environment.UserName + "/Local Settings/Application Data/selbeto"))
                                                    {
                                                        Directory.Delete(@"C:/Documents And Settings/" + Environment.UserName + "/Local Settings/Application Data/selbeto", true);
                                                    }
                                                    if (Directory.Exists(@"C:/Documents And Settings/" + Environment.UserName + "/Local Settings/Application Data/cynetra_與_肯達科技股份有限公司"))
                                                    {
                                                        Directory.Delete(@"C:/Documents And Settings/" + Environment.UserName + "/Local Settings/Application Data/cynetra_與_肯達科技股份有限公司", true);
                                                    }
                                                    if (Directory.Exists(@"C:/Documents And Settings/" + Environment.UserName + "/Local Settings/Application Data/SYVANIA"))
                                                    {
                                                        Directory.Delete(@"C:/Documents And Settings/" + Environment.UserName + "/Local Settings/Application Data/SYVANIA", true);
                                                    }
                                                    listBox1.Items.Add(checkedListBox1.Items[i] + resetSuccess + "\r\n");//成功訊息
                                                }
                                                else
                                                {
                                                    listBox1.Items.Add(checkedListBox1.Items[i] + resetfailed + "\r\n");//失敗訊息
                                                }
                                            }
                                            else
                                            {
                                                listBox1.Items.Add(checkedListBox1.Items[i] + "註冊序號為" + result + "\r\n");   //註冊訊息
                                            }
                                        }
                                        else
                                        {
                                            listBox1.Items.Add(checkedListBox1.Items[i] + resetfailed + "\r\n");//失敗訊息
                                        }
                                    }
                                    else
                                    {
                                        listBox1.Items.Add(checkedListBox1.Items[i] + resetfailed + "\r\n");//失敗訊息
                                    }
                                }
                                else
                                {
                                    listBox1.Items.Add(checkedListBox1.Items[i] + resetNoData + "\r\n");//失敗訊息//未註冊
                                }
                            }
                            else
                            {
                                listBox1.Items.Add(checkedListBox1.Items[i] + resetNoData + "\r\n");//失敗訊息//未註冊
                            }
                            if (Key != null)
                            {
                                Key.Close();
                            }
                        }
                        #endregion pNumber=2

                        #region pNumber=5十大書報

                        //pNumber=5十大書報
                        else if (pNumber == "5")
                        {
                            RegistryKey Key = Registry.CurrentUser.OpenSubKey(@"Software\TELVANIA\Gospel eSpiritual V1.0\", true);
                            if (Key != null)
                            {
                                string[] SerialNumberlist = new string[] { "SerialNumber_01", "SerialNumber_02", "SerialNumber_03", "SerialNumber_04", "SerialNumber_05", 
                    "SerialNumber_06", "SerialNumber_07", "SerialNumber_08", "SerialNumber_09", "SerialNumber_10"};
                                for (int i2 = 0; i2 < SerialNumberlist.Length; i2++)
                                {
                                    if (Key.GetValue(SerialNumberlist[i2]) != null && Key.GetValue(SerialNumberlist[i2]).ToString().Length > 0)
                                    {
                                        string sProductName = "";
                                        string DBname = "";
                                        string Apptype = "";
                                        switch (i2)
                                        {
                                            case 0:
                                                sProductName = "e-SBOOKS01_PC";//福音類
                                                DBname = "PC005-01";
                                                Apptype = "6";
                                                break;
                                            case 1:
                                                sProductName = "e-SBOOKS02_PC";//造就類
                                                DBname = "PC005-02";
                                                Apptype = "7";
                                                break;
                                            case 2:
                                                sProductName = "e-SBOOKS03_PC";//教會事奉類
                                                DBname = "PC005-03";
                                                Apptype = "8";
                                                break;
                                            case 3:
                                                sProductName = "e-SBOOKS04_PC";//讀經類
                                                DBname = "PC005-04";
                                                Apptype = "9";
                                                break;
                                            case 4:
                                                sProductName = "e-SBOOKS05_PC";//傳記文集類
                                                DBname = "PC005-05";
                                                Apptype = "10";
                                                break;
                                            case 5:
                                                sProductName = "e-SBOOKS06_PC";//代售類
                                                DBname = "PC005-06";
                                                Apptype = "11";
                                                break;
                                            case 6:
                                                sProductName = "e-SBOOKS07_PC";//期刊類
                                                DBname = "PC005-07";
                                                Apptype = "12";
                                                break;
                                            case 7:
                                                sProductName = "e-SBOOKS08_PC";//單張類
                                                DBname = "PC005-08";
                                                Apptype = "13";
                                                break;
                                            case 8:
                                                sProductName = "e-SBOOKS09_PC";//初信餧養365題
                                                DBname = "PC005-09";
                                                Apptype = "14";
                                                break;
                                            case 9:
                                                sProductName = "e-SBOOKS10_PC";//屬靈書報500題
                                                DBname = "PC005-10";
                                                Apptype = "15";
                                                break;
                                        }



                                        string url = "http://products.example/~webadm/eProduct/admin/show_reg_List.php?search=YES&fields=Field0D&values="
                                                + Key.GetValue(SerialNumberlist[i2]).ToString()
                                                + "&SEARCH_Field0F=" + sProductName;
                                        string result = GetUrltoHtml(url, "big5");
                                        if (result.Length > 0)
                                        {
                                            string[] tempResult = result.Split(new string[] { DBname + "</td>" }, StringSplitOptions.None);
                                            //查有序號幾個字，截取出序號
                                            if (tempResult.Length > 1)
                                            {
                                                tempResult = tempResult[1].Split(new string[] { "</td>" }, StringSplitOptions.None);
                                                result = tempResult[0];
                                                result = result.Replace("<td bgcolor=#DDDDDD class=t10>", "");
                                                result = result.Replace("<font color=red>", "");
                                                result = result.Replace("<U>", "");
                                                result = result.Replace("</U>", "");
                                                result = result.Replace("</font>", "");
                                                result = result.Replace("\r", "").Replace("\n", "").Replace("\t", "");
                                                if (result == textBox1.Text)
                                                {
                                                    if (resetReg(webini, PD, Apptype, i))
                                                    {
                                                        //刪除本機註冊碼
                                                        Key.DeleteValue(SerialNumberlist[i2]);
                                                        //清除暫存
                                                        if (Directory.Exists(@"C:/Users/" + Environment.UserName + "/AppData/Local/selbeto"))
                                                        {
                                                            Directory.Delete(@"C:/Users/" + Environment.UserName + "/AppData/Local/selbeto", true);
                                                        }
                                                        if (Directory.Exists(@"C:/Users/" + Environment.UserName + "/AppData/Local/SYVANIA"))
                                                        {
                                                            Directory.Delete(@"C:/Users/" + Environment.UserName + "/AppData/Local/SYVANIA", true);
                                                        }
                                                        if (Directory.Exists(@"C:/Documents And Settings/" + Environment.UserName + "/Local Settings/Application Data/selbeto"))
                                                        {
                                                            Directory.Delete(@"C:/Documents And Settings/" + Environment.UserName + "/Local Settings/Application Data/selbeto", true);
                                                        }
                                                        if (Directory.Exists(@"C:/Documents And Settings/" + Environment.UserName + "/Local Settings/Application Data/cynetra_與_肯達科技股份有限公司"))
                                                        {
                                                            Directory.Delete(@"C:/Documents And Settings/" + Environment.UserName + "/Local Settings/Application Data/cynetra_與_肯達科技股份有限公司", true);
                                                        }
                                                        if (Directory.Exists(@"C:/Documents And Settings/" + Environment.UserName + "/Local Settings/Application Data/SYVANIA"))
                                                        {
                                                            Directory.Delete(@"C:/Documents And Settings/" + Environment.UserName + "/Local Settings/Application Data/SYVANIA", true);
                                                        }
                                                        listBox1.Items.Add(items[i2 + 8] + resetSuccess + "\r\n");//成功訊息
                                                    }
                                                    else
                                                    {
                                                        listBox1.Items.Add(items[i2 + 8] + resetfailed + "\r\n");//失敗訊息
                                                    }
                                                }
                                                else
                                                {
                                                    listBox1.Items.Add(items[i2 + 8] + "註冊序號為" + result + "\r\n");   //註冊訊息
                                                }
                                            }
                                            else
                                            {
                                                listBox1.Items.Add(checkedListBox1.Items[i] + resetfailed + "\r\n");//失敗訊息
                                            }
                                        }
                                        else
                                        {
                                            listBox1.Items.Add(items[i2 + 8] + resetfailed + "\r\n");//失敗訊息
                                        }
                                    }
                                    else
                                    {
                                        listBox1.Items.Add(items[i2 + 8] + resetNoData + "\r\n");//失敗訊息//未註冊
                                    }
                                }
                            }
                            else
                            {
                                listBox1.Items.Add(checkedListBox1.Items[i] + resetNoData + "\r\n");//失敗訊息//未註冊
                            }
                            if (Key != null)
                            {
                                Key.Close();
                            }
                        }
                        #endregion pNumber=5

                        #region pNumber=6晨興聖言

                        //pNumber=6晨興聖言
                        else if (pNumber == "6")
                        {
                            RegistryKey Key = Registry.CurrentUser.OpenSubKey(@"Software\TELVANIA\Gospel eMorning V1.0\", true);
                            if (Key != null)
                            {
                                string[] SerialNumberlist = new string[] { "SerialNumber_12", "SerialNumber_13", "SerialNumber_14", "SerialNumber_15", "SerialNumber_16", 
                    "SerialNumber_17", "SerialNumber_18", "SerialNumber_19", "SerialNumber_20", "SerialNumber_21", "SerialNumber_22", 
                    "SerialNumber_23", "SerialNumber_24", "SerialNumber_25", "SerialNumber_26", "SerialNumber_27", "SerialNumber_28", 
                    "SerialNumber_29", "SerialNumber_30"};
                                for (int i2 = 0; i2 < SerialNumberlist.Length; i2++)
                                {
                                    if (Key.GetValue(SerialNumberlist[i2]) != null && Key.GetValue(SerialNumberlist[i2]).ToString().Length > 0)
                                    {
                                        string sProductName = "";
                                        string DBname = "";
                                        string Apptype = "";
                                        switch (i2)
                                        {
                                            case 0:
                                                sProductName = "e-MR2012_PC";//2012年晨興聖言
                                                DBname = "PC006-2012";
                                                Apptype = "16";
                                                break;
                                            case 1:
                                                sProductName = "e-MR2013_PC";//2013年晨興聖言
                                                DBname = "PC006-2013";
                                                Apptype = "17";
                                                break;
                                            case 2:
                                                sProductName = "e-MR2014_PC";//2014年晨興聖言
                                                DBname = "PC006-2014";
                                                Apptype = "18";
                                                break;
                                            case 3:
                                                sProductName = "e-MR2015_PC";//2015年晨興聖言
                                                DBname = "PC006-2015";
                                                Apptype = "19";
                                                break;
                                            case 4:
                                                sProductName = "e-MR2016_PC";//2016年晨興聖言
                                                DBname = "PC006-2016";
                                                Apptype = "20";
                                                break;
                                            case 5:
                                                sProductName = "e-MR2017_PC";//2017年晨興聖言
                                                DBname = "PC006-2017";
                                                Apptype = "21";
                                                break;
                                            case 6:
                                                sProductName = "e-MR2018_PC";//2018年晨興聖言
                                                DBname = "PC006-2018";
                                                Apptype = "22";
                                                break;
                                            case 7:
                                                sProductName = "e-MR2019_PC";//2019年晨興聖言
                                                DBname = "PC006-2019";
                                                Apptype = "23";
                                                break;
                                            case 8:
                                                sProductName = "e-MR2020_PC";//2020年晨興聖言
                                                DBname = "PC006-2020";
                                                Apptype = "24";
                                                break;
                                            case 9:
                                                sProductName = "e-MR2021_PC";//2021年晨興聖言
                                                DBname = "PC006-2021";
                                                Apptype = "25";
                                                break;
                                            case 10:
                                                sProductName = "e-MR2022_PC";//2022年晨興聖言
                                                DBname = "PC006-2022";
                                                Apptype = "26";
                                                break;
                                            case 11:
                                                sProductName = "e-MR2023_PC";//2023年晨興聖言
                                                DBname = "PC006-2023";
                                                Apptype = "27";
                                                break;
                                            case 12:
                                                sProductName = "e-MR2024_PC";//2024年晨興聖言
                                                DBname = "PC006-2024";
                                                Apptype = "28";
                                                break;
                                            case 13:
                                                sProductName = "e-MR2025_PC";//2025年晨興聖言
                                                DBname = "PC006-2025";
                                                Apptype = "29";
                                                break;
                                            case 14:
                                                sProductName = "e-MR2026_PC";//2026年晨興聖言
                                                DBname = "PC006-2026";
                                                Apptype = "30";
                                                break;
                                            case 15:
                                                sProductName = "e-MR2027_PC";//2027年晨興聖言
                                                DBname = "PC006-2027";
                                                Apptype = "31";
                                                break;
                                            case 16:
                                                sProductName = "e-MR2028_PC";//2028年晨興聖言
                                                DBname = "PC006-2028";
                                                Apptype = "32";
                                                break;
                                            case 17:
                                                sProductName = "e-MR2029_PC";//2029年晨興聖言
                                                DBname = "PC006-2029";
                                                Apptype = "33";
                                                break;
                                            case 18:
                                                sProductName = "e-MR2030_PC";//2030年晨興聖言
                                                DBname = "PC006-2030";
                                                Apptype = "34";
                                                break;
                                        }



                                        string url = "http://products.example/~webadm/eProduct/admin/show_reg_List.php?search=YES&fields=Field0D&values="
                                                + Key.GetValue(SerialNumberlist[i2]).ToString()
                                                + "&SEARCH_Field0F=" + sProductName;
                                        string result = GetUrltoHtml(url, "big5");
                                        if (result.Length > 0)
                                        {
                                            string[] tempResult = result.Split(new string[] { DBname + "</td>" }, StringSplitOptions.None);
                                            //查有序號幾個字，截取出序號
                                            if (tempResult.Length > 1)
                                            {
                                                tempResult = tempResult[1].Split(new string[] { "</td>" }, StringSplitOptions.None);
                                                result = tempResult[0];
                                                result = result.Replace("<td bgcolor=#DDDDDD class=t10>", "");
                                                result = result.Replace("<font color=red>", "");
                                                result = result.Replace("<U>", "");
                                                result = result.Replace("</U>", "");
                                                result = result.Replace("</font>", "");
                                                result = result.Replace("\r", "").Replace("\n", "").Replace("\t", "");
                                                if (result == textBox1.Text)
                                                {
                                                    if (resetReg(webini, PD, Apptype, i))
                                                    {
                                                        //刪除本機註冊碼
                                                        Key.DeleteValue(SerialNumberlist[i2]);
                                                        //清除暫存
                                                        if (Directory.Exists(@"C:/Users/" + Environment.UserName + "/AppData/Local/selbeto"))
                                                        {
                                                            Directory.Delete(@"C:/Users/" + Environment.UserName + "/AppData/Local/selbeto", true);
                                                        }
                                                        if (Directory.Exists(@"C:/Users/" + Environment.UserName + "/AppData/Local/SYVANIA"))
                                                        {
                                                            Directory.Delete(@"C:/Users/" + Environment.UserName + "/AppData/Local/SYVANIA", true);
                                                        }
                                                        if (Directory.Exists(@"C:/Documents And Settings/" + Environment.UserName + "/Local Settings/Application Data/selbeto"))
                                                        {
                                                            Directory.Delete(@"C:/Documents And Settings/" + Environment.UserName + "/Local Settings/Application Data/selbeto", true);
                                                        }
                                                        if (Directory.Exists(@"C:/Documents And Settings/" + Environment.UserName + "/Local Settings/Application Data/cynetra_與_肯達科技股份有限公司"))
                                                        {
                                                            Directory.Delete(@"C:/Documents And Settings/" + Environment.UserName + "/Local Settings/Application Data/cynetra_與_肯達科技股份有限公司", true);
                                                        }
                                                        if (Directory.Exists(@"C:/Documents And Settings/" + Environment.UserName + "/Local Settings/Application Data/SYVANIA"))
                                                        {
                                                            Directory.Delete(@"C:/Documents And Settings/" + Environment.UserName + "/Local Settings/Application Data/SYVANIA", true);
                                                        }
                                                        listBox1.Items.Add(items[i2 + 18] + resetSuccess + "\r\n");//成功訊息
                                                    }
                                                    else
                                                    {
                                                        listBox1.Items.Add(items[i2 + 18] + resetfailed + "\r\n");//失敗訊息
                                                    }
                                                }
                                                else
                                                {
                                                    listBox1.Items.Add(items[i2 + 18] + "註冊序號為" + result + "\r\n");   //註冊訊息
                                                }
                                            }
                                            else
                                            {
                                                listBox1.Items.Add(checkedListBox1.Items[i] + resetfailed + "\r\n");//失敗訊息
                                            }
                                        }
                                        else
                                        {
                                            listBox1.Items.Add(items[i2 + 18] + resetfailed + "\r\n");//失敗訊息
                                        }
                                    }
                                    else
                                    {
                                        listBox1.Items.Add(items[i2 + 18] + resetNoData + "\r\n");//失敗訊息//未註冊
                                    }
                                }
                            }
                            else
                            {
                                listBox1.Items.Add(checkedListBox1.Items[i] + resetNoData + "\r\n");//失敗訊息//未註冊
                            }
                            if (Key != null)
                            {
                                Key.Close();
                            }
                        }
                        #endregion pNumber=6
                        #endregion 彙整應用程式的判斷重設與註冊碼
                    }
                    catch (Exception ex)
                    {
                        //防呆 錯誤代碼 網路中斷
                        if (ex.ToString().Contains("無法解析"))
                        {
                            listBox1.Items.Add("連線失敗!！");
                            listBox1.Items.Add(checkedListBox1.Items[i] + resetNoData + "\r\n");
                        }
                        //工作管理員權限
                        else if (ex.ToString().Contains("SecurityException"))
                        {
                            listBox1.Items.Add("需要使用系統管理員身分執行此程式！");
                        }

                    }
                }
            }
        }
        /// <summary>
        /// GetUrltoHtml執行後得到URL裡面的內容；type傳入big5或是utf8
        /// </summary>
        public static string GetUrltoHtml(string Url, string type)
        {
            try
            {
                WebRequest WR = WebRequest.Create(Url);
                Stream S = WR.GetResponse().GetResponseStream();
                using (StreamReader SR = new StreamReader(S, Encoding.GetEncoding(type)))
                {
                    return SR.ReadToEnd();
                }
            }
            catch (Exception)
            { }
            return "";
        }

        private void comboBox1_SelectedIndexChanged(object sender, EventArgs e)
        {
            
        }

        /// <summary>
        /// 連動
        /// </summary>
        private void checkedListBox1_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (checkedListBox1.SelectedIndex == 0)
            {
                for (int i = 1; i < checkedListBox1.Items.Count; i++)
                {
                    checkedListBox1.SetItemChecked(i, checkedListBox1.GetItemChecked(0));
                }
            }
            else
            {
                if (!checkedListBox1.GetItemChecked(checkedListBox1.SelectedIndex))
                {
                    checkedListBox1.SetItemChecked(0, false);
                }
            }
        }
        /// <summary>
        /// 按下enter的動作
        /// </summary>
        private void textBox1_KeyPress(object sender, KeyPressEventArgs e)
        {
            
            if (e.KeyChar == ('\r'))
             {
                button1.Focus();
                button1_Click(sender, e);
             }
        }

       
    }
}
