/*
 * Dialog that, as it loads, asks the okApi object it was handed for five video signal parameters
 * and writes each one into its label. InitializeComponent sets up the labels with their captions
 * only. The Load handler then rewrites each label as caption plus value, adding Hz to the three
 * frequencies.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using SYTARA;

namespace VC.NET
{
    /// <summary>
    /// Shows the video signal the board reports. SetDevice must be called before the dialog loads.
    /// </summary>
    public class SignalBox : Form
    {
        private IContainer components;
        internal Label VideoExist;
        internal Label ScanLines;
        internal Label LineFreq;
        internal Label FieldFreq;
        internal Label FrameFreq;
        internal Button btnOK;

        okApi okDevice;

        public SignalBox()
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
            this.VideoExist = new Label();
            this.ScanLines = new Label();
            this.LineFreq = new Label();
            this.FieldFreq = new Label();
            this.FrameFreq = new Label();
            this.btnOK = new Button();
            this.SuspendLayout();
            // 
            // VideoExist
            // 
            this.VideoExist.AutoSize = true;
            this.VideoExist.Location = new Point(30, 20);
            this.VideoExist.Name = "VideoExist";
            this.VideoExist.Size = new Size(65, 12);
            this.VideoExist.TabIndex = 0;
            this.VideoExist.Text = "视频信号: ";
            // 
            // ScanLines
            // 
            this.ScanLines.AutoSize = true;
            this.ScanLines.Location = new Point(30, 45);
            this.ScanLines.Name = "ScanLines";
            this.ScanLines.Size = new Size(65, 12);
            this.ScanLines.TabIndex = 1;
            this.ScanLines.Text = "扫描行数: ";
            // 
            // LineFreq
            // 
            this.LineFreq.AutoSize = true;
            this.LineFreq.Location = new Point(30, 70);
            this.LineFreq.Name = "LineFreq";
            this.LineFreq.Size = new Size(41, 12);
            this.LineFreq.TabIndex = 2;
            this.LineFreq.Text = "行频: ";
            // 
            // FieldFreq
            // 
            this.FieldFreq.AutoSize = true;
            this.FieldFreq.Location = new Point(30, 95);
            this.FieldFreq.Name = "FieldFreq";
            this.FieldFreq.Size = new Size(41, 12);
            this.FieldFreq.TabIndex = 3;
            this.FieldFreq.Text = "场频: ";
            // 
            // FrameFreq
            // 
            this.FrameFreq.AutoSize = true;
            this.FrameFreq.Location = new Point(30, 120);
            this.FrameFreq.Name = "FrameFreq";
            this.FrameFreq.Size = new Size(41, 12);
            this.FrameFreq.TabIndex = 4;
            this.FrameFreq.Text = "帧频: ";
            // 
            // btnOK
            // 
            this.btnOK.DialogResult = DialogResult.OK;
            this.btnOK.Location = new Point(80, 150);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new Size(75, 23);
            this.btnOK.TabIndex = 5;
            this.btnOK.Text = "OK";
            this.btnOK.UseVisualStyleBackColor = true;
            // 
            // SignalBox
            // 
            this.AcceptButton = this.btnOK;
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(236, 190);
            this.Controls.Add(this.VideoExist);
            this.Controls.Add(this.ScanLines);
            this.Controls.Add(this.LineFreq);
            this.Controls.Add(this.FieldFreq);
            this.Controls.Add(this.FrameFreq);
            this.Controls.Add(this.btnOK);
            this.Name = "SignalBox";
            this.Text = "信号源信息";
            this.Load += new EventHandler(this.SignalBox_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        /// <summary>
        /// Only stores the reference. Nothing is queried until the Load event.
        /// </summary>
        public void SetDevice(okApi okDev)
        {
            this.okDevice = okDev;
        }

        /// <summary>
        /// Each value is queried once, when the dialog opens. The labels do not refresh while it
        /// stays open.
        /// </summary>
        private void SignalBox_Load(object sender, EventArgs e)
        {
            // Any positive value counts as a present signal and shows the first text. Zero or a
            // negative value shows the second.
            VideoExist.Text = "视频信号: " + (okDevice.GetSignalParam(SignalParam.SIGNAL_VIDEOEXIST) > 0 ? "有" : "无");
            ScanLines.Text = "扫描行数: " + okDevice.GetSignalParam(SignalParam.SIGNAL_SCANLINES).ToString();
            LineFreq.Text = "行频: " + okDevice.GetSignalParam(SignalParam.SIGNAL_LINEFREQ).ToString() + " Hz";
            FieldFreq.Text = "场频: " + okDevice.GetSignalParam(SignalParam.SIGNAL_FIELDFREQ).ToString() + " Hz";
            FrameFreq.Text = "帧频: " + okDevice.GetSignalParam(SignalParam.SIGNAL_FRAMEFREQ).ToString() + " Hz";
        }
    }
}
