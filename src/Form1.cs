/*
 * Builds a text file of game console commands from plugin files the user picks. Form1_Load reads
 * the plugin list from plugins.txt and the install path from the registry, once. Loading files
 * fills two grids whose rows line up by index with FileName: file names on the left, and an
 * editable two-digit hex load order on the right. The generate button scans each file once per
 * checked category for a four-byte signature, then takes the 32-bit value eight bytes after it as
 * an id. It swaps the id's first two hex digits for that file's order, writes one console line per
 * id, then shows all messages in Form2 and exits.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using System.IO;
using Microsoft.Win32;

namespace skyrim自动获取装备代码
{
    public partial class Form1 : Form
    {
        /// <summary>
        /// Full paths returned by the dialog. After a load, index i pairs with row i of both grids,
        /// and buttonok_Click reads each file's order through that pairing. Null until the first
        /// successful load.
        /// </summary>
        private String[] FileName;      //新建载入esp名称string[]类型数组
        /// <summary>
        /// Lines of plugins.txt in file order, blank lines included. A plugin found at index j gets
        /// load order j + 1.
        /// </summary>
        private List<string> plugins; //存储plugins.txt的列表
        /// <summary>
        /// May be null. The joins below put no separator after it.
        /// </summary>
        private String installed_path;  //游戏目录

        /// <summary>
        /// Collects per-file warnings and the final success line for Form2. Nothing in this class
        /// clears it.
        /// </summary>
        List<String> messages = new List<String>();

        public Form1()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Both lookups run before any click. loadToolStripMenuItem_Click reads plugins.Count, so
        /// plugins must already be set.
        /// </summary>
        private void Form1_Load(object sender, EventArgs e)
        {
            plugins = getSkyrimPlugins();
            installed_path = GetInstalled_Path();

        }

        /// <summary>
        /// Reads %LOCALAPPDATA%\skyrim\plugins.txt line by line. A missing file shows a message and
        /// returns an empty list. An IOException keeps the lines already added. With an empty list,
        /// every loaded file gets a blank order cell that the user has to fill in.
        /// </summary>
        private List<string> getSkyrimPlugins()
        {
            List<string> lines = new List<string>();
            string filePath = System.Environment.GetFolderPath(System.Environment.SpecialFolder.LocalApplicationData) + "\\skyrim" + "\\plugins.txt";
            FileInfo file = new FileInfo(filePath);
            if (!file.Exists)
            {
                MessageBox.Show("没有找到" + filePath + "\n你需要手动输入序号");
                return lines;
            }

            string str;

            try
            {
                FileStream fs = new FileStream(filePath, FileMode.Open, FileAccess.Read);
                StreamReader sr = new StreamReader(fs);

                str = sr.ReadLine();//开始读取，不解释了

                while (str != null)
                {
                    lines.Add(str);
                    // The count printed equals the j + 1 that the loader later assigns to this
                    // line, so the console echo shows each plugin's decimal order.
                    Console.WriteLine(str + "   " + lines.Count);
                    str = sr.ReadLine();
                }
                sr.Close();
            }

            catch (IOException)  //异常处理
            {
                MessageBox.Show(filePath + "文件不能读取！" + "\n你需要手动输入序号");
            }
            return lines;

        }

        /// <summary>
        /// Scans the file for the four signature bytes. On a match it skips eight bytes and reads a
        /// little-endian Int32 as the id. It formats the id as eight lowercase hex digits:
        /// 0x0100ABCD gives "0100abcd", and a negative value prints its two's-complement digits.
        /// The four readers below repeat these steps, each with its own signature.
        /// </summary>
        List<String> ReadARMO(String name)
        {
            FileStream NewFile = new FileStream(name, FileMode.Open, FileAccess.Read);
            BinaryReader NewReader = new BinaryReader(NewFile);
            List<String> l = new List<String>();
            // The signature check stops four bytes before the end of the stream. The byte that
            // breaks a partly matching run is read again, as it may start the signature.
            while (NewReader.BaseStream.Position < NewReader.BaseStream.Length - 4)
            {
                byte TestByte, TestByte2, TestByte3, TestByte4;

                TestByte = NewReader.ReadByte();

                if (TestByte == 0x41)
                {
                    TestByte2 = NewReader.ReadByte();
                    if (TestByte2 == 0x52)
                    {
                        TestByte3 = NewReader.ReadByte();
                        if (TestByte3 == 0x4D)
                        {
                            TestByte4 = NewReader.ReadByte();
                            if (TestByte4 == 0x4F)
                            {
                                // These twelve bytes are consumed without being scanned, so a
                                // signature starting inside them is not found.
                                NewReader.ReadInt32();//跳过
                                NewReader.ReadInt32();//跳过

                                int id = NewReader.ReadInt32();

                                string str = string.Format("{0:x8}", id);
                                l.Add(str);
                            }
                            else NewReader.BaseStream.Position--;
                        }
                        else NewReader.BaseStream.Position--;
                    }
                    else NewReader.BaseStream.Position--;
                }
            }
            NewReader.Close();
            NewFile.Close();
            // The first match is dropped. A file with exactly one match therefore returns an empty
            // list and gets the "no code" message.
            if (l.Count > 0)
                l.RemoveAt(0);
            return l;
        }

        //武器
        List<String> ReadWEAP(String name)
        {
            // Same scan as ReadARMO, with this method's own signature bytes.
            FileStream NewFile = new FileStream(name, FileMode.Open, FileAccess.Read);
            BinaryReader NewReader = new BinaryReader(NewFile);
            List<String> l = new List<String>();
            while (NewReader.BaseStream.Position < NewReader.BaseStream.Length - 4)
            {
                byte TestByte, TestByte2, TestByte3, TestByte4;

                TestByte = NewReader.ReadByte();

                if (TestByte == 0x57)
                {
                    TestByte2 = NewReader.ReadByte();
                    if (TestByte2 == 0x45)
                    {
                        TestByte3 = NewReader.ReadByte();
                        if (TestByte3 == 0x41)
                        {
                            TestByte4 = NewReader.ReadByte();
                            if (TestByte4 == 0x50)
                            {
                                NewReader.ReadInt32();//跳过
                                NewReader.ReadInt32();//跳过

                                int id = NewReader.ReadInt32();

                                string str = string.Format("{0:x8}", id);

                                l.Add(str);
                            }
                            else NewReader.BaseStream.Position--;
                        }
                        else NewReader.BaseStream.Position--;
                    }
                    else NewReader.BaseStream.Position--;
                }
            }
            NewReader.Close();
            NewFile.Close();
            if (l.Count > 0)
                l.RemoveAt(0);
            return l;
        }

        //书籍
        List<String> ReadBOOK(String name)
        {
            // Same scan and first-match drop as ReadARMO, with this method's own signature bytes.
            FileStream NewFile = new FileStream(name, FileMode.Open, FileAccess.Read);
            BinaryReader NewReader = new BinaryReader(NewFile);
            List<String> l = new List<String>();
            while (NewReader.BaseStream.Position < NewReader.BaseStream.Length - 4)
            {
                byte TestByte, TestByte2, TestByte3, TestByte4;

                TestByte = NewReader.ReadByte();

                if (TestByte == 0x42)
                {
                    TestByte2 = NewReader.ReadByte();
                    if (TestByte2 == 0x4F)
                    {
                        TestByte3 = NewReader.ReadByte();
                        if (TestByte3 == 0x4F)
                        {
                            TestByte4 = NewReader.ReadByte();
                            if (TestByte4 == 0x4B)
                            {
                                NewReader.ReadInt32();//跳过
                                NewReader.ReadInt32();//跳过

                                int id = NewReader.ReadInt32();

                                string str = string.Format("{0:x8}", id);

                                l.Add(str);
                            }
                            else NewReader.BaseStream.Position--;
                        }
                        else NewReader.BaseStream.Position--;
                    }
                    else NewReader.BaseStream.Position--;
                }
            }
            NewReader.Close();
            NewFile.Close();
            if (l.Count > 0)
                l.RemoveAt(0);
            return l;
        }

        //Shout
        List<String> ReadSHOU(String name)
        {

            // Same scan as ReadARMO. Its first byte equals ReadSPEL's, but each reader runs its
            // own pass over the file, so they do not interfere.
            FileStream NewFile = new FileStream(name, FileMode.Open, FileAccess.Read);
            BinaryReader NewReader = new BinaryReader(NewFile);
            List<String> l = new List<String>();
            while (NewReader.BaseStream.Position < NewReader.BaseStream.Length - 4)
            {
                byte TestByte, TestByte2, TestByte3, TestByte4;

                TestByte = NewReader.ReadByte();

                if (TestByte == 0x53)
                {
                    TestByte2 = NewReader.ReadByte();
                    if (TestByte2 == 0x48)
                    {
                        TestByte3 = NewReader.ReadByte();
                        if (TestByte3 == 0x4F)
                        {
                            TestByte4 = NewReader.ReadByte();
                            if (TestByte4 == 0x55)
                            {
                                NewReader.ReadInt32();//跳过
                                NewReader.ReadInt32();//跳过

                                int id = NewReader.ReadInt32();

                                string str = string.Format("{0:x8}", id);

                                l.Add(str);
                            }
                            else NewReader.BaseStream.Position--;
                        }
                        else NewReader.BaseStream.Position--;
                    }
                    else NewReader.BaseStream.Position--;
                }
            }
            NewReader.Close();
            NewFile.Close();
            if (l.Count > 0)
                l.RemoveAt(0);
            return l;
        }

        //魔法

        List<String> ReadSPEL(String name)
        {

            // Same scan as ReadARMO, with this method's own signature bytes. Its ids are written
            // as addspell lines.
            FileStream NewFile = new FileStream(name, FileMode.Open, FileAccess.Read);
            BinaryReader NewReader = new BinaryReader(NewFile);
            List<String> l = new List<String>();
            while (NewReader.BaseStream.Position < NewReader.BaseStream.Length - 4)
            {
                byte TestByte, TestByte2, TestByte3, TestByte4;

                TestByte = NewReader.ReadByte();

                if (TestByte == 0x53)
                {
                    TestByte2 = NewReader.ReadByte();
                    if (TestByte2 == 0x50)
                    {
                        TestByte3 = NewReader.ReadByte();
                        if (TestByte3 == 0x45)
                        {
                            TestByte4 = NewReader.ReadByte();
                            if (TestByte4 == 0x4C)
                            {
                                NewReader.ReadInt32();//跳过
                                NewReader.ReadInt32();//跳过

                                int id = NewReader.ReadInt32();

                                string str = string.Format("{0:x8}", id);

                                l.Add(str);
                            }
                            else NewReader.BaseStream.Position--;
                        }
                        else NewReader.BaseStream.Position--;
                    }
                    else NewReader.BaseStream.Position--;
                }
            }
            NewReader.Close();
            NewFile.Close();
            if (l.Count > 0)
                l.RemoveAt(0);
            return l;
        }

        /// <summary>
        /// Both grids get their rows in the same loop, so one index names one plugin. Selecting an
        /// order cell highlights that plugin's file name. dataGridView1 allows a single selection,
        /// so the previous highlight goes away.
        /// </summary>
        private void dataGridView2_SelectionChanged(object sender, EventArgs e)
        {
           // CurrentCell is null while the grid is empty, for example right after Rows.Clear.
           if (dataGridView2.CurrentCell != null)
               dataGridView1.Rows[dataGridView2.CurrentCell.RowIndex].Selected = true;
       }

        
        /// <summary>
        /// Clears both grids before filling them, so row i of each grid matches FileName[i].
        /// </summary>
        private void loadToolStripMenuItem_Click(object sender, EventArgs e)
        {

            dataGridView2.Rows.Clear();
            dataGridView1.Rows.Clear();
            openFileDialog1.Multiselect = true;//设置为可以选择多个文件
            openFileDialog1.Filter = "esp文件|*.esp|所有文件|*.*";//设置文件类型
            openFileDialog1.InitialDirectory = installed_path + "data\\";
            // A full path left from the last load would open the dialog in that file's folder
            // instead; Mono then returns names with '/', which the Split('\\') below misses.
            openFileDialog1.FileName = "";
            if (openFileDialog1.ShowDialog() == DialogResult.OK)//判断是否选择了文件
            {
                FileName = openFileDialog1.FileNames;//给数组赋值
                for (int i = 0; i < FileName.Length; i++)
                {
                    // The name after the last backslash is what gets matched against plugins.txt
                    // lines.
                    string[] names = FileName[i].Split('\\');
                    string espName = names[names.Length - 1];
                    dataGridView1.Rows.Add(espName);
                    int j;
                    // Compares trimmed names case-sensitively and stops at the first match. For
                    // example, j = 9 gives "0a". j = 255 gives "100", which buttonok_Click rejects
                    // for its length.
                    for (j = 0; j < plugins.Count; j++)
                    {
                        if (plugins[j].Trim() == espName.Trim())
                        {
                            dataGridView2.Rows.Add(string.Format("{0:x2}", j + 1));
                            break;
                        }
                    }
                    // The loop ran to the end with no match. The blank cell stays editable,
                    // because dataGridView2 is not read-only.
                    if (j >= plugins.Count) dataGridView2.Rows.Add("");
                }//将文件名保存到dataGridView1
            }
        }

        //退出
        private void buttoncancel_Click(object sender, EventArgs e)
        {
            this.Close();
            Application.Exit();
        }
        /// <summary>
        /// Drops the last n backslash-separated parts of dir. "C:\a\b\c" with n = 1 gives "C:\a\b".
        /// A trailing backslash adds an empty part, so "C:\game\" with n = 1 gives "C:\game". When
        /// n is at least the number of parts, the result is the first part plus a backslash, for
        /// example "C:\".
        /// </summary>
        string get_dir_parent1(string dir, int n)
        {
            string[] names = dir.Split('\\');
            string names1 = names[0];
            if (names.Length - n > 0)
                for (int i = 1; i < names.Length - n; i++)
                {
                    names1 += '\\' + names[i];

                }
            else
                names1 += '\\';
            return names1;
        }

        //主要逻辑
        private void buttonok_Click(object sender, EventArgs e)
        {
            // With no category checked there would be nothing to write, so the click stops here.
            if (!checkBoxBOOK.Checked && !checkBoxARMO.Checked && !checkBoxSHOU.Checked && !checkBoxSPEL.Checked && !checkBoxWEAP.Checked)
            {
                MessageBox.Show("请至少选择一项读取内容！");
                return;
            }
            string output_path;
            output_path = textBox1.Text + ".txt";
            // The game-folder choice takes effect only after files are loaded. Otherwise the path
            // falls back to the current directory.
            if (radioButtondata.Checked && FileName != null)
                output_path = installed_path  + textBox1.Text + ".txt";
            else
                output_path = System.Environment.CurrentDirectory + '\\' + textBox1.Text + ".txt";

            FileInfo file = new FileInfo(output_path);

            // Deleting first means the OpenOrCreate below starts from an empty file. A failed
            // delete, such as a file held open elsewhere, ends the click before anything is
            // written.
            if (file.Exists)
            {
                try
                {
                    file.Delete();
                }
                catch
                {
                    MessageBox.Show(output_path + "正在被另一程序使用！");
                    return;
                }
            }

            if (FileName != null)
            {

                FileStream fs = new FileStream(output_path, FileMode.OpenOrCreate, FileAccess.Write);
                using StreamWriter sw = new StreamWriter(fs); // closed also when a reader throws

                sw.Flush();
                // The file was just created, so this keeps writing at offset 0.
                sw.BaseStream.Seek(0, SeekOrigin.Begin);

                for (int i = 0; i < FileName.Length; i++)        //esp文件序号所存的dataGridView2
                {

                    // Reads back the order cell, including any value the user typed.
                    string order = dataGridView2.Rows[i].Cells[0].Value.ToString();

                    // Only the length is checked. A single-digit order such as 5 must be typed as
                    // 05.
                    if (order == "" || order.Length != 2)
                    {
                        // This file is skipped with a message, and the loop moves on to the next
                        // file.
                        messages.Add(FileName[i].Split('\\')[FileName[i].Split('\\').Length - 1] + "的序号填写有误！\n");
                    }
                    else
                    {


                        //条件

                        if (checkBoxARMO.Checked)
                        {
                            List<String> l;
                            bool found = true;

                            // Each checked category rereads the whole file. Output for one file is
                            // grouped in the order ARMO, WEAP, BOOK, SHOU, SPEL.
                            l = ReadARMO(FileName[i]);

                            if (l.Count <= 0)
                            {
                                messages.Add(FileName[i].Split('\\')[FileName[i].Split('\\').Length - 1] + "中没有可找到的ARMO代码！\n");
                                found = false;
                            }

                            if (found)
                            {

                                foreach (String s in l)
                                {

                                    // The order replaces the id's first two hex digits. For
                                    // example, "0100abcd" with order "05" becomes "0500abcd".
                                    char[] cs = s.ToCharArray();
                                    cs[0] = order[0];
                                    cs[1] = order[1];
                                    Console.WriteLine(cs);
                                    string code = new string(cs);

                                    // Item categories each add a count of 1.
                                    sw.WriteLine("player.additem " + code + " 1");

                                }
                            }
                        }

                        if (checkBoxWEAP.Checked)
                        {
                            List<String> l;
                            bool found = true;

                            // Same handling as the ARMO block: an empty result adds a message,
                            // otherwise each id becomes an additem line.
                            l = ReadWEAP(FileName[i]);

                            if (l.Count <= 0)
                            {
                                messages.Add(FileName[i].Split('\\')[FileName[i].Split('\\').Length - 1] + "中没有可找到的WEAP代码！\n");
                                found = false;
                            }

                            if (found)
                            {                                

                                foreach (String s in l)
                                {

                                    char[] cs = s.ToCharArray();
                                    cs[0] = order[0];
                                    cs[1] = order[1];
                                    Console.WriteLine(cs);
                                    string code = new string(cs);

                                    sw.WriteLine("player.additem " + code + " 1");

                                }
                            }
                        }

                        if (checkBoxBOOK.Checked)
                        {
                            List<String> l;
                            bool found = true;

                            // Books are also written as additem lines with a count of 1.
                            l = ReadBOOK(FileName[i]);

                            if (l.Count <= 0)
                            {
                                messages.Add(FileName[i].Split('\\')[FileName[i].Split('\\').Length - 1] + "中没有可找到的BOOK代码！\n");
                                found = false;
                            }

                            if (found)
                            {
                                foreach (String s in l)
                                {

                                    char[] cs = s.ToCharArray();
                                    cs[0] = order[0];
                                    cs[1] = order[1];
                                    Console.WriteLine(cs);
                                    string code = new string(cs);

                                    sw.WriteLine("player.additem " + code + " 1");

                                }
                            }
                        }

                        if (checkBoxSHOU.Checked)
                        {
                            List<String> l;
                            bool found = true;

                            l = ReadSHOU(FileName[i]);

                            if (l.Count <= 0)
                            {
                                messages.Add(FileName[i].Split('\\')[FileName[i].Split('\\').Length - 1] + "中没有可找到的SHOU代码！\n");
                                found = false;
                            }

                            if (found)
                            {
                                foreach (String s in l)
                                {

                                    char[] cs = s.ToCharArray();
                                    cs[0] = order[0];
                                    cs[1] = order[1];
                                    Console.WriteLine(cs);
                                    string code = new string(cs);

                                    // Shouts use addshout and take no count.
                                    sw.WriteLine("player.addshout " + code);

                                }
                            }
                        }

                        if (checkBoxSPEL.Checked)
                        {
                            List<String> l;
                            bool found = true;

                            l = ReadSPEL(FileName[i]);

                            if (l.Count <= 0)
                            {
                                messages.Add(FileName[i].Split('\\')[FileName[i].Split('\\').Length - 1] + "中没有可找到的SPEL代码！\n");
                                found = false;
                            }

                            if (found)
                            {
                                foreach (String s in l)
                                {

                                    char[] cs = s.ToCharArray();
                                    cs[0] = order[0];
                                    cs[1] = order[1];
                                    Console.WriteLine(cs);
                                    string code = new string(cs);

                                    // Spells use addspell and take no count.
                                    sw.WriteLine("player.addspell " + code);

                                }
                            }
                        }
                    }
                }

                sw.Flush();
                sw.Close();
                // The success line is added only after the writer has been flushed and closed.
                messages.Add("生成" + output_path + "成功！\n");

            }
            else
            {
                // No files have been loaded yet, so the click ends without showing Form2.
                MessageBox.Show("请先点击“载入esp文件”，然后在data目录下\n选择你需要读取装备代码的esp文件");
                return;
            }

            // Form2 is modal. When it closes, the application exits, so generation runs at most
            // once per launch.
            Form form2 = new Form2(messages);
            form2.ShowDialog();

            this.Close();
            Application.Exit();
        }

        private void 作者读罢掩卷ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            MessageBox.Show("skyrim自动获取装备及魔法代码" + "\n\n作者：dradevik" + "\n\n感谢您的使用!");
        }

        /// <summary>
        /// Reads "Installed Path" under HKLM\SOFTWARE\Bethesda Softworks\skyrim. OpenSubKey returns
        /// null for a missing key; a missing key or value gives null. The file dialog then opens
        /// where it chooses, and 游戏根目录下 writes into the current folder.
        /// </summary>
        private String GetInstalled_Path()
        {
            RegistryKey parentKey = Registry.LocalMachine;//HKEY_LOCAL_MACHINE
            RegistryKey softwareKey = parentKey.OpenSubKey("SOFTWARE", false);//SOFTWARE子键及其下所有子孙键
            // The ?. chain stops at the first missing key and yields null without throwing.
            RegistryKey bethesdaKey = softwareKey?.OpenSubKey("Bethesda Softworks", false);
            RegistryKey skyrimKey = bethesdaKey?.OpenSubKey("skyrim", false);
            return skyrimKey?.GetValue("Installed Path")?.ToString();
        }
    }
}
