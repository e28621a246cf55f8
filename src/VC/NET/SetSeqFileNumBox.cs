/*
 * Modal dialog with one text field for a page count. OK and Cancel both set DialogResult, so
 * ShowDialog tells the caller which one closed it. The field's text is the only state SetFileNum
 * and GetFileNum share.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace VC.NET
{
    /// <summary>
    /// Asks how many pages of an image file to load or save. SetFileNum fills the field before the
    /// dialog is shown, and GetFileNum reads it back after OK.
    /// </summary>
    public class SetSeqFileNumBox : Form
    {
        private IContainer components;
        internal Label FileNumLabel;
        internal TextBox FileNum;
        internal Button btnOK;
        internal Button btnCancel;

        public SetSeqFileNumBox()
        {
            InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.FileNumLabel = new Label();
            this.FileNum = new TextBox();
            this.btnOK = new Button();
            this.btnCancel = new Button();
            this.SuspendLayout();
            // 
            // FileNumLabel
            // 
            this.FileNumLabel.AutoSize = true;
            this.FileNumLabel.Location = new Point(22, 24);
            this.FileNumLabel.Name = "FileNumLabel";
            this.FileNumLabel.Size = new Size(65, 12);
            this.FileNumLabel.TabIndex = 0;
            this.FileNumLabel.Text = "图象页数: ";
            // 
            // FileNum
            // 
            this.FileNum.Location = new Point(100, 20);
            this.FileNum.Name = "FileNum";
            this.FileNum.Size = new Size(100, 21);
            this.FileNum.TabIndex = 1;
            // 
            // btnOK
            // 
            this.btnOK.DialogResult = DialogResult.OK;
            this.btnOK.Location = new Point(24, 60);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new Size(75, 23);
            this.btnOK.TabIndex = 2;
            this.btnOK.Text = "确定";
            this.btnOK.UseVisualStyleBackColor = true;
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = DialogResult.Cancel;
            this.btnCancel.Location = new Point(125, 60);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new Size(75, 23);
            this.btnCancel.TabIndex = 3;
            this.btnCancel.Text = "取消";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // SetSeqFileNumBox
            // 
            this.AcceptButton = this.btnOK;
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new Size(224, 100);
            this.Controls.Add(this.FileNumLabel);
            this.Controls.Add(this.FileNum);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.Name = "SetSeqFileNumBox";
            this.Text = "设置图象页数";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        public void SetFileNum(long num)
        {
            // Written as plain decimal text, which the user may edit before pressing OK.
            this.FileNum.Text = num.ToString();
        }

        /// <summary>
        /// A field that is not a number gives 0.
        /// </summary>
        public long GetFileNum()
        {
            long num;
            // Whitespace is trimmed first, so " 12 " gives 12. "3.5", an empty field, or a number
            // too large for long gives 0.
            return long.TryParse(this.FileNum.Text.Trim(), out num) ? num : 0;
        }
    }
}
