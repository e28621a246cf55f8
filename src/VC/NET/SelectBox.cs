/*
 * Dialog that lists the boards okApi.GetImageDevice reports and lets the user choose one by
 * number. The caller passes the board in use through SetCurrUsedNo before ShowDialog. The Load
 * handler fills the list and preselects that board, and the OK handler updates the stored number.
 * GetCurrUsedNo returns the number after the dialog has closed.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using SYTARA;

namespace VC.NET
{
    /// <summary>
    /// Lists the boards the driver reports and lets the user pick one. The board in use is
    /// selected when the dialog opens; -1 stands for the default, board 0.
    /// </summary>
    public class SelectBox : Form
    {
        private IContainer components;
        internal Label BoardLabel;
        internal ListBox BoardList;
        internal Button btnOK;
        internal Button btnCancel;

        /// <summary>
        /// Holds the board in use, as it came in and after OK. An OK on the default entry leaves -1
        /// in place.
        /// </summary>
        long iCurrUsedNo = -1;
        /// <summary>
        /// The array GetImageDevice writes device records into. Only the first total entries are
        /// listed.
        /// </summary>
        OKDEVTYPE[] BoardInfo = new OKDEVTYPE[20];

        public SelectBox()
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
            this.BoardLabel = new Label();
            this.BoardList = new ListBox();
            this.btnOK = new Button();
            this.btnCancel = new Button();
            this.SuspendLayout();
            // 
            // BoardLabel
            // 
            this.BoardLabel.AutoSize = true;
            this.BoardLabel.Location = new Point(20, 14);
            this.BoardLabel.Name = "BoardLabel";
            this.BoardLabel.Size = new Size(101, 12);
            this.BoardLabel.TabIndex = 0;
            this.BoardLabel.Text = "选用图象板：";
            // 
            // BoardList
            // 
            this.BoardList.ItemHeight = 12;
            this.BoardList.Location = new Point(22, 36);
            this.BoardList.Name = "BoardList";
            this.BoardList.Size = new Size(220, 100);
            this.BoardList.TabIndex = 1;
            // 
            // btnOK
            // 
            this.btnOK.DialogResult = DialogResult.OK;
            this.btnOK.Location = new Point(40, 150);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new Size(75, 23);
            this.btnOK.TabIndex = 2;
            this.btnOK.Text = "确定";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = DialogResult.Cancel;
            this.btnCancel.Location = new Point(150, 150);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new Size(75, 23);
            this.btnCancel.TabIndex = 3;
            this.btnCancel.Text = "取消";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // SelectBox
            // 
            this.AcceptButton = this.btnOK;
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new Size(264, 190);
            this.Controls.Add(this.BoardLabel);
            this.Controls.Add(this.BoardList);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.Name = "SelectBox";
            this.Text = "选用图象板";
            this.Load += new EventHandler(this.SelectBox_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        /// <summary>
        /// Call before ShowDialog, since Load reads this value to choose the preselected entry.
        /// </summary>
        public void SetCurrUsedNo(long no)
        {
            this.iCurrUsedNo = no;
        }

        public long GetCurrUsedNo()
        {
            return this.iCurrUsedNo;
        }

        /// <summary>
        /// The list is rebuilt each time the dialog loads, from what the driver reports at that
        /// moment.
        /// </summary>
        private void SelectBox_Load(object sender, EventArgs e)
        {
            int total = okApi.GetImageDevice(BoardInfo, IntPtr.Zero);//获取OK系列图像卡数量和信息

            for (int i = 0; i < total; i++)
            {
                // Each item is "No. ", the index, two spaces, then the board name with trailing
                // NUL characters removed.
                BoardList.Items.Add("No. " + i.ToString() + "  " + BoardInfo[i].szBoardName.TrimEnd('\0'));
            }
            // With no boards nothing is selected. Otherwise -1 maps to index 0, so a current value
            // of 2 selects the third item.
            if (total > 0)
                BoardList.SelectedIndex = (int)Math.Max(iCurrUsedNo, 0);
        }

        /// <summary>
        /// The number changes only when a board other than the one in use is chosen.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            // Example: with iCurrUsedNo = -1, choosing item 0 keeps -1 and choosing item 1 stores
            // 1. An empty selection (index -1) leaves the value alone.
            if (BoardList.SelectedIndex >= 0 && BoardList.SelectedIndex != Math.Max(iCurrUsedNo, 0))
                iCurrUsedNo = BoardList.SelectedIndex;
        }
    }
}
