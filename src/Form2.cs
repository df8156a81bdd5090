using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace skyrim自动获取装备代码
{
    public partial class Form2 : Form
    {
        public Form2(List<String> messages)
        {
            InitializeComponent();
            // Each message already ends in "\n", so joining them gives one a line.
            richTextBox1.Text = String.Concat(messages);
        }
    }
}
