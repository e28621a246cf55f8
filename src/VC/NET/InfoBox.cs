/*
 * A WinForms dialog that reports on the capture card currently in use and on the running program.
 * The caller must pass in the device with SetDevice, and should pass the memory size with
 * SetMemSize, before the form loads. InfoBox_Load then queries the card list, the current card's
 * index and hardware version, its buffer addresses and frame counts, and the program's name,
 * version and driver date. It writes these into the labels, centres each label horizontally and
 * stacks the labels top to bottom with a fixed gap. The OK button closes the form.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using SYTARA;

namespace VC.NET
{
    public class InfoBox : Form
    {
        private IContainer components;
        internal Label WebMail;
        internal Label TelFax;
        internal Label Company;
        internal Label CopyRightVersion;
        internal Label Support;
        internal Label DriverDate;
        internal Label Program;
        internal Label MemorySize;
        internal Label FrameSize;
        internal Label BufferSize;
        internal Label CurrSerNum;
        internal Button btnOK;
        internal Label CurrUsed;

        int total;
        uint dwMaxMemSize;
        /// <summary>
        /// Filled by GetImageDevice with up to 20 entries. The card index from GetTypeCode(-4)
        /// indexes it directly, so an index above 19 would throw.
        /// </summary>
        OKDEVTYPE[] BoardInfo = new OKDEVTYPE[20];
        okApi okDevice;

        public InfoBox()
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
            this.WebMail = new Label();
            this.TelFax = new Label();
            this.Company = new Label();
            this.CopyRightVersion = new Label();
            this.Support = new Label();
            this.DriverDate = new Label();
            this.Program = new Label();
            this.MemorySize = new Label();
            this.FrameSize = new Label();
            this.BufferSize = new Label();
            this.CurrSerNum = new Label();
            this.btnOK = new Button();
            this.CurrUsed = new Label();
            this.SuspendLayout();
            // 
            // WebMail
            // 
            this.WebMail.AutoSize = true;
            this.WebMail.Location = new Point(67, 265);
            this.WebMail.Name = "WebMail";
            this.WebMail.Size = new Size(275, 12);
            this.WebMail.TabIndex = 25;
            this.WebMail.Text = "Web: www.imaging-vendor.example   Email: info@imaging-vendor.example ";
            // 
            // TelFax
            // 
            this.TelFax.AutoSize = true;
            this.TelFax.Location = new Point(91, 238);
            this.TelFax.Name = "TelFax";
            this.TelFax.Size = new Size(239, 12);
            this.TelFax.TabIndex = 24;
            this.TelFax.Text = "Tel: 000-000-0000    Fax: 000-00000000 ";
            // 
            // Company
            // 
            this.Company.AutoSize = true;
            this.Company.Location = new Point(22, 210);
            this.Company.Name = "Company";
            this.Company.Size = new Size(173, 12);
            this.Company.TabIndex = 23;
            this.Company.Text = "示例图像技术有限公司";
            // 
            // CopyRightVersion
            // 
            this.CopyRightVersion.AutoSize = true;
            this.CopyRightVersion.Location = new Point(234, 188);
            this.CopyRightVersion.Name = "CopyRightVersion";
            this.CopyRightVersion.Size = new Size(233, 12);
            this.CopyRightVersion.TabIndex = 22;
            this.CopyRightVersion.Text = "Copyright 1999-2008      Version \"5.46";
            // 
            // Support
            // 
            this.Support.AutoSize = true;
            this.Support.Location = new Point(156, 225);
            this.Support.Name = "Support";
            this.Support.Size = new Size(257, 12);
            this.Support.TabIndex = 21;
            this.Support.Text = "注: 此版支持 XP/Vista/Win7/Win8/Win10 x64 ";
            // 
            // DriverDate
            // 
            this.DriverDate.AutoSize = true;
            this.DriverDate.Location = new Point(86, 188);
            this.DriverDate.Name = "DriverDate";
            this.DriverDate.Size = new Size(65, 12);
            this.DriverDate.TabIndex = 20;
            this.DriverDate.Text = "2008/12/01";
            // 
            // Program
            // 
            this.Program.AutoSize = true;
            this.Program.Location = new Point(95, 157);
            this.Program.Name = "Program";
            this.Program.Size = new Size(155, 12);
            this.Program.TabIndex = 19;
            this.Program.Text = "OK系列图象卡演示/测试程序";
            // 
            // MemorySize
            // 
            this.MemorySize.AutoSize = true;
            this.MemorySize.Location = new Point(221, 122);
            this.MemorySize.Name = "MemorySize";
            this.MemorySize.Size = new Size(113, 12);
            this.MemorySize.TabIndex = 18;
            this.MemorySize.Text = "程序申请内存大小: ";
            // 
            // FrameSize
            // 
            this.FrameSize.AutoSize = true;
            this.FrameSize.Location = new Point(68, 104);
            this.FrameSize.Name = "FrameSize";
            this.FrameSize.Size = new Size(89, 12);
            this.FrameSize.TabIndex = 17;
            this.FrameSize.Text = "当前缓存帧数: ";
            // 
            // BufferSize
            // 
            this.BufferSize.AutoSize = true;
            this.BufferSize.Location = new Point(165, 79);
            this.BufferSize.Name = "BufferSize";
            this.BufferSize.Size = new Size(65, 12);
            this.BufferSize.TabIndex = 16;
            this.BufferSize.Text = "序列缓存: ";
            // 
            // CurrSerNum
            // 
            this.CurrSerNum.AutoSize = true;
            this.CurrSerNum.Location = new Point(178, 49);
            this.CurrSerNum.Name = "CurrSerNum";
            this.CurrSerNum.Size = new Size(29, 12);
            this.CurrSerNum.TabIndex = 15;
            this.CurrSerNum.Text = "S/N:";
            // 
            // btnOK
            // 
            this.btnOK.Location = new Point(112, 298);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new Size(75, 23);
            this.btnOK.TabIndex = 14;
            this.btnOK.Text = "OK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new EventHandler(this.btnOK_Click);
            // 
            // CurrUsed
            // 
            this.CurrUsed.AutoSize = true;
            this.CurrUsed.Location = new Point(135, 16);
            this.CurrUsed.Name = "CurrUsed";
            this.CurrUsed.Size = new Size(101, 12);
            this.CurrUsed.TabIndex = 13;
            this.CurrUsed.Text = "当前使用的卡型：";
            this.CurrUsed.TextAlign = ContentAlignment.TopRight;
            // 
            // InfoBox
            // 
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(371, 373);
            this.Controls.Add(this.WebMail);
            this.Controls.Add(this.TelFax);
            this.Controls.Add(this.Company);
            this.Controls.Add(this.CopyRightVersion);
            this.Controls.Add(this.Support);
            this.Controls.Add(this.DriverDate);
            this.Controls.Add(this.Program);
            this.Controls.Add(this.MemorySize);
            this.Controls.Add(this.FrameSize);
            this.Controls.Add(this.BufferSize);
            this.Controls.Add(this.CurrSerNum);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.CurrUsed);
            this.Name = "InfoBox";
            this.Text = "系统信息";
            this.Load += new EventHandler(this.InfoBox_Load);
            this.Shown += new EventHandler(this.InfoBox_Shown);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        /// <summary>
        /// Required before the form loads, because InfoBox_Load calls methods on okDevice without a
        /// null check.
        /// </summary>
        public void SetDevice(okApi okDev)
        {
            this.okDevice = okDev;
        }

        /// <summary>
        /// Without this call the field stays 0, and the dialog shows 0 MB.
        /// </summary>
        public void SetMemSize(uint size)
        {
            this.dwMaxMemSize = size;//最大程序申请内存大小
        }



        private void InfoBox_Load(object sender, EventArgs e)
        {
            String strMessage = "";
            Int64 x, n, i, j;
            IntPtr lpBufPhysAddr = IntPtr.Zero, lpBufLinAddr = IntPtr.Zero, lpFreePhysAddr = IntPtr.Zero;
            UInt64 g_nCurUsbTotal = 0;

            total = okApi.GetImageDevice(BoardInfo, IntPtr.Zero);//获取OK系列图像卡数量和信息
            
            j = okDevice.GetTypeCode(-4);//获取当前卡号
            // A negative index means no current card. The method returns before any text or layout
            // change, so the designer defaults stay visible.
            if (j < 0)
                return;

            //当前使用的卡型号
            CurrUsed.Text = "当前使用的卡型： (No. " + j.ToString() + ") " +
                           BoardInfo[j].szBoardName;

            //当前板卡序列号和硬件版本
            i = okDevice.GetTypeCode(-7);//获取当前硬件版本

            // X4 pads the version to at least four hex digits; for example, 0x1A shows as "001A".
            CurrSerNum.Text = "S/N:                   HD Ver: " + ((int)i).ToString("X4");
            
            //获取当前视频的启始地址和长度 
            lpBufPhysAddr = okApi.GetAvailBuffer(ref lpBufLinAddr, ref g_nCurUsbTotal);//视频总长
            // g_nCurUsbTotal is passed by ref a second time here, so the MB figure shown below is
            // whatever this call leaves in it.
            x = okDevice.GetBufferSize(ref lpFreePhysAddr, ref g_nCurUsbTotal);//视频长度(不含DMA分块)

            // The shown address is the physical base plus the free address's offset from the
            // linear base. For example, phys 0x10000000, lin 0x20000000 and free 0x20001000 give
            // 0x10001000. Values above 32 bits use X8; otherwise X4 is the minimum width. The size
            // is integer-divided to MB, so 3,145,728 bytes shows as 3.
            if (lpBufPhysAddr.ToInt64() > 0xFFFFFFFF || lpFreePhysAddr.ToInt64() > 0xFFFFFFFF)
                BufferSize.Text = "序列缓存:  PHYS " + (lpBufPhysAddr.ToInt64() + (lpFreePhysAddr.ToInt64() - lpBufLinAddr.ToInt64()))
                .ToString("X8")
                + "(" + lpFreePhysAddr.ToString("X8") + "): " + (g_nCurUsbTotal / 1048576).ToString() + " MB ";
            else
                BufferSize.Text = "序列缓存:  PHYS " + (lpBufPhysAddr.ToInt64() + (lpFreePhysAddr.ToInt64() - lpBufLinAddr.ToInt64()))
                .ToString("X4")
                + "(" + lpFreePhysAddr.ToString("X4") + "): " + (g_nCurUsbTotal / 1048576).ToString() + " MB ";
            
            //当前视频大小
            j = main.HIWORD(okDevice.SetCaptureParam(CaptureParam.CAPTURE_BUFRGBFORMAT, (int)ConstParam.GETCURRPARAM));
            // The result packs two 16-bit halves. They are shown as the first two sizes, with j
            // from the format query as the third.
            i = okDevice.SetCaptureParam(CaptureParam.CAPTURE_BUFBLOCKSIZE, (int)ConstParam.GETCURRPARAM);
            x = okDevice.GetBufferSize(IntPtr.Zero, IntPtr.Zero);//获取总帧数
            n = okDevice.GetMemBlock(0, 0);
            // With 10 total frames and n = 2, the label shows "8+2".
            FrameSize.Text = "当前缓存帧数: " + (x - n).ToString() + "+" + n.ToString()
                + " (" + main.LOWORD(i).ToString() + "x"
                + main.HIWORD(i).ToString() + "x"
                + j.ToString() + ")";

            //内存分配大小
            MemorySize.Text = "程序申请内存大小:  " + (dwMaxMemSize / 1048576).ToString() + " MB";


           
            //当前程序名和程序版本
            okApi.GetProgramInfo(ProgramParam.PROGRAM, ref strMessage);
            Program.Text = strMessage;

            okApi.GetProgramInfo(ProgramParam.VERSION, ref strMessage);
            // strMessage is reused by ref, so each GetProgramInfo call overwrites the previous
            // text.
            CopyRightVersion.Text = "Copyright 1999-2022   Ver. " + strMessage;

            okApi.GetProgramInfo(ProgramParam.DRIVERDATA, ref strMessage);
            DriverDate.Text = strMessage;


            // Each label is centred against the form's outer Width and placed 9 pixels below the
            // previous one. For example, CurrUsed at Top 16 with height 12 puts CurrSerNum at 37.
            // The texts are set first, so AutoSize widths are already current.
            int common_offset = 9; //固定间隔9
            //调整控件界面位置
            CurrUsed.Left = (this.Width - CurrUsed.Width) / 2;

            CurrSerNum.Left = (this.Width - CurrSerNum.Width) / 2;
            CurrSerNum.Top = CurrUsed.Top + CurrUsed.Height + common_offset;

            BufferSize.Left = (this.Width - BufferSize.Width) / 2;
            BufferSize.Top = CurrSerNum.Top + CurrSerNum.Height + common_offset;

            FrameSize.Left = (this.Width - FrameSize.Width) / 2;
            FrameSize.Top = BufferSize.Top + BufferSize.Height + common_offset;

            MemorySize.Left = (this.Width - MemorySize.Width) / 2;
            MemorySize.Top = FrameSize.Top + FrameSize.Height + common_offset;
            
            Program.Left = (this.Width - Program.Width) / 2;
            Program.Top = MemorySize.Top + MemorySize.Height + common_offset;

            CopyRightVersion.Left = (this.Width - CopyRightVersion.Width) / 2;
            CopyRightVersion.Top = Program.Top + Program.Height + common_offset;

            DriverDate.Left = (this.Width - DriverDate.Width) / 2;
            DriverDate.Top = CopyRightVersion.Top + CopyRightVersion.Height + common_offset;

            Support.Left = (this.Width - Support.Width) / 2;
            Support.Top = DriverDate.Top + DriverDate.Height + common_offset;

            Company.Left = (this.Width - Company.Width) / 2;
            Company.Top = Support.Top + Support.Height + common_offset;

            TelFax.Left = (this.Width - TelFax.Width) / 2;
            TelFax.Top = Company.Top + Company.Height + common_offset;

            WebMail.Left = (this.Width - WebMail.Width) / 2;
            WebMail.Top = TelFax.Top + TelFax.Height + common_offset;

            // Only the button's horizontal position changes; it keeps its designer Top of 298.
            btnOK.Left = (this.Width - btnOK.Width) / 2;

        }

        private void InfoBox_Shown(object sender, EventArgs e)
        {

        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}
