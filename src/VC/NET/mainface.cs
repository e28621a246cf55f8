/*
 * Declares the form's menu items and dialogs and builds them in InitializeComponent. The strip has
 * nine top-level entries: File, Option, Capture and Playback drop-downs, three direct action
 * items, a Help drop-down and a disabled model label. Each drop-down is filled in display order,
 * with separators between groups. A few items get shortcut keys, and Click handlers are attached
 * only to the items whose handlers live in the other partial files; the rest are created without
 * one. The form itself is sized, starts maximized and is wired to main_Load, main_Paint and
 * main_FormClosed, and Dispose releases the designer container before the base form.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using SYTARA;
using WINAPI;

namespace VC.NET
{
	partial class main : Form
	{
		public const int NUMINFILE = 100;	// max lines of a camera supports
		/// <summary>
		/// Designer container; Dispose releases it only when it is non-null, and
		/// InitializeComponent does not create it.
		/// </summary>
		private System.ComponentModel.IContainer components = null;
		/// <summary>
		/// Strip that holds the nine top-level entries; it is added to Controls near the end of
		/// InitializeComponent.
		/// </summary>
		internal System.Windows.Forms.MenuStrip MainMenuStrip;
		/// <summary>
		/// File drop-down: image load and save, clearing and test-band filling of the display
		/// image, and config load and save; the numbered ToolStripMenuItem fields are the
		/// separators between groups.
		/// </summary>
		internal System.Windows.Forms.ToolStripMenuItem MenuFile;
		internal System.Windows.Forms.ToolStripMenuItem FileLoadFile;
		internal System.Windows.Forms.ToolStripMenuItem FileSaveScreen;
		internal System.Windows.Forms.ToolStripMenuItem FileSaveBuffer;
		internal System.Windows.Forms.ToolStripSeparator ToolStripMenuItem9;
		internal System.Windows.Forms.ToolStripMenuItem FileCopyToClipb;
		internal System.Windows.Forms.ToolStripSeparator ToolStripMenuItem10;
		/// <summary>
		/// Its handler zeroes lpdib first and then device buffer frame 0.
		/// </summary>
		internal System.Windows.Forms.ToolStripMenuItem FileSetToZero;
		/// <summary>
		/// Its handler paints the exSetTestBands pattern into lpdib and repaints.
		/// </summary>
		internal System.Windows.Forms.ToolStripMenuItem FileSetToBand;
		internal System.Windows.Forms.ToolStripMenuItem FileZeroAllBuffer;
		internal System.Windows.Forms.ToolStripSeparator ToolStripMenuItem11;
		internal System.Windows.Forms.ToolStripMenuItem FilePrintPic;
		internal System.Windows.Forms.ToolStripSeparator ToolStripMenuItem12;
		internal System.Windows.Forms.ToolStripMenuItem FileLoadConfigFile;
		internal System.Windows.Forms.ToolStripMenuItem FileSaveConfigFile;
		internal System.Windows.Forms.ToolStripSeparator ToolStripMenuItem13;
		internal System.Windows.Forms.ToolStripMenuItem FileExitOkdemo;
		internal System.Windows.Forms.ToolStripMenuItem MenuOption;
		internal System.Windows.Forms.ToolStripMenuItem OptionSetupVideo;
		internal System.Windows.Forms.ToolStripMenuItem OptionCapSequence;
		internal System.Windows.Forms.ToolStripMenuItem OptionFillingLut;
		internal System.Windows.Forms.ToolStripSeparator ToolStripMenuItem1;
		internal System.Windows.Forms.ToolStripMenuItem OptionCenterScreen;
		internal System.Windows.Forms.ToolStripMenuItem OptionEnableMask;
		internal System.Windows.Forms.ToolStripSeparator ToolStripMenuItem2;
		/// <summary>
		/// The mirror and rotate items get no handler here; InitSetMenu unchecks all four after
		/// resetting the device to no mirror and no rotation.
		/// </summary>
		internal System.Windows.Forms.ToolStripMenuItem OptionMakeXMirror;
		internal System.Windows.Forms.ToolStripMenuItem OptionMakeYMirror;
		internal System.Windows.Forms.ToolStripMenuItem OptionUpToRight;
		internal System.Windows.Forms.ToolStripMenuItem OptionUpToLeft;
		internal System.Windows.Forms.ToolStripSeparator ToolStripMenuItem3;
		/// <summary>
		/// The input LUT items call exFillInputLUT with index 0 or 1; InitSetMenu disables both
		/// when the board reports no input table.
		/// </summary>
		internal System.Windows.Forms.ToolStripMenuItem OptionNormainLut;
		internal System.Windows.Forms.ToolStripMenuItem OptionInverseinLut;
		internal System.Windows.Forms.ToolStripSeparator ToolStripMenuItem4;
		internal System.Windows.Forms.ToolStripMenuItem OptionMatchClient;
		internal System.Windows.Forms.ToolStripMenuItem OptionSetMatchSize;
		internal System.Windows.Forms.ToolStripSeparator ToolStripMenuItem5;
		internal System.Windows.Forms.ToolStripMenuItem OptionReplayBuffer;
		internal System.Windows.Forms.ToolStripMenuItem OptionReplayMemory;
		internal System.Windows.Forms.ToolStripMenuItem OptionReplayFile;
		internal System.Windows.Forms.ToolStripSeparator ToolStripMenuItem6;
		/// <summary>
		/// Copy items between the screen, buffer frames 0 and 1 and the frame store; InitSetMenu
		/// enables the frame-store ones from TransferRect probes and the board type.
		/// </summary>
		internal System.Windows.Forms.ToolStripMenuItem OptionBufferToScreen;
		internal System.Windows.Forms.ToolStripMenuItem OptionScreenToBuffer;
		internal System.Windows.Forms.ToolStripMenuItem OptionBuffer0ToBuffer1;
		internal System.Windows.Forms.ToolStripMenuItem OptionBuffer1ToBuffer0;
		internal System.Windows.Forms.ToolStripSeparator ToolStripMenuItem7;
		internal System.Windows.Forms.ToolStripMenuItem OptionBufferToFrame;
		internal System.Windows.Forms.ToolStripMenuItem OptionFrameToBuffer;
		internal System.Windows.Forms.ToolStripMenuItem OptionFrameToScreen;
		internal System.Windows.Forms.ToolStripSeparator ToolStripMenuItem8;
		/// <summary>
		/// F3 opens the board selection dialog; choosing a different board closes the device and
		/// reopens it.
		/// </summary>
		internal System.Windows.Forms.ToolStripMenuItem OptionSelectCard;
		internal System.Windows.Forms.ToolStripMenuItem MenuCapture;
		/// <summary>
		/// Only its Checked state is used: the continuous-capture handlers read it to set
		/// bDispToScreen.
		/// </summary>
		internal System.Windows.Forms.ToolStripMenuItem CaptureBackToScreen;
		internal System.Windows.Forms.ToolStripSeparator ToolStripMenuItem14;
		internal System.Windows.Forms.ToolStripMenuItem CaptureCapToBuffer;
		internal System.Windows.Forms.ToolStripMenuItem CaptureLoopToBuffer;
		internal System.Windows.Forms.ToolStripSeparator ToolStripMenuItem15;
		internal System.Windows.Forms.ToolStripMenuItem CaptureSeqCapToBuf;
		internal System.Windows.Forms.ToolStripMenuItem CaptureLoopSeqCapToBuf;
		internal System.Windows.Forms.ToolStripSeparator ToolStripMenuItem16;
		internal System.Windows.Forms.ToolStripMenuItem CaptureCapToMemory;
		internal System.Windows.Forms.ToolStripMenuItem CaptureCapToSeqFile;
		internal System.Windows.Forms.ToolStripSeparator ToolStripMenuItem17;
		/// <summary>
		/// Its handler checks it and unchecks CaptureInterToInDirect, so the pair behaves like a
		/// radio group.
		/// </summary>
		internal System.Windows.Forms.ToolStripMenuItem CaptureCapToInDirect;
		/// <summary>
		/// Enabled only when CaptureSequence(0, 0) does not return -1.
		/// </summary>
		internal System.Windows.Forms.ToolStripMenuItem CaptureInterToInDirect;
		internal System.Windows.Forms.ToolStripMenuItem CaptureCapToPseudo;
		internal System.Windows.Forms.ToolStripSeparator ToolStripMenuItem18;
		internal System.Windows.Forms.ToolStripMenuItem CaptureCapToDirect;
		internal System.Windows.Forms.ToolStripMenuItem CaptureCapToForever;
		internal System.Windows.Forms.ToolStripSeparator ToolStripMenuItem19;
		internal System.Windows.Forms.ToolStripMenuItem CaptureContToBuffer0;
		internal System.Windows.Forms.ToolStripMenuItem CaptureContToBuffer1;
		internal System.Windows.Forms.ToolStripSeparator ToolStripMenuItem20;
		internal System.Windows.Forms.ToolStripMenuItem CaptureCapToFrame;
		internal System.Windows.Forms.ToolStripSeparator ToolStripMenuItem21;
		internal System.Windows.Forms.ToolStripMenuItem CaptureMulChanCap;
		internal System.Windows.Forms.ToolStripMenuItem CaptureMulChanCapSub;
		internal System.Windows.Forms.ToolStripSeparator ToolStripMenuItem22;
		internal System.Windows.Forms.ToolStripMenuItem CaptureAsyncMulCap;
		internal System.Windows.Forms.ToolStripMenuItem CaptureSyncMulCap;
		internal System.Windows.Forms.ToolStripSeparator ToolStripMenuItem23;
		/// <summary>
		/// Enabled when OpenAudio(1) returns a non-null handle; CaptureMpeg2 follows OpenStream(1)
		/// the same way.
		/// </summary>
		internal System.Windows.Forms.ToolStripMenuItem CaptureAudio;
		internal System.Windows.Forms.ToolStripSeparator ToolStripMenuItem24;
		internal System.Windows.Forms.ToolStripMenuItem CaptureMpeg2;
		/// <summary>
		/// The whole Playback menu is disabled when the board reports -1 for VIDEO_FRAMELINES.
		/// </summary>
		internal System.Windows.Forms.ToolStripMenuItem Playback;
		internal System.Windows.Forms.ToolStripMenuItem PlaybackDispFromBuffer;
		internal System.Windows.Forms.ToolStripMenuItem PlaybackLoopFromBuffer;
		internal System.Windows.Forms.ToolStripMenuItem PlaybackInterFromBuffer;
		internal System.Windows.Forms.ToolStripSeparator ToolStripMenuItem25;
		internal System.Windows.Forms.ToolStripMenuItem PlaybackDispFromMemory;
		internal System.Windows.Forms.ToolStripMenuItem PlaybackDispFromFile;
		internal System.Windows.Forms.ToolStripSeparator ToolStripMenuItem26;
		internal System.Windows.Forms.ToolStripMenuItem PlaybackCapToMonitor;
		internal System.Windows.Forms.ToolStripMenuItem PlaybackDispFromFrame;
		internal System.Windows.Forms.ToolStripSeparator ToolStripMenuItem27;
		/// <summary>
		/// The output LUT items map, in order, to exFillOutLUT indexes 0 to 3.
		/// </summary>
		internal System.Windows.Forms.ToolStripMenuItem PlaybackNormalLut;
		internal System.Windows.Forms.ToolStripMenuItem PlaybackInverseLut;
		internal System.Windows.Forms.ToolStripMenuItem PlaybackAbsoluteLut;
		internal System.Windows.Forms.ToolStripMenuItem PlaybackAbsoluteDsa;
		/// <summary>
		/// Starts disabled; the handlers that begin capture or playback enable it, and Freeze_Click
		/// disables it again.
		/// </summary>
		internal System.Windows.Forms.ToolStripMenuItem Freeze;
		internal System.Windows.Forms.ToolStripMenuItem Active;
		/// <summary>
		/// A single capture into buffer frame 0, with the timings written to the title.
		/// </summary>
		internal System.Windows.Forms.ToolStripMenuItem SingleCap;
		internal System.Windows.Forms.ToolStripMenuItem MenuHelp;
		internal System.Windows.Forms.ToolStripMenuItem HelpTestVGACard;
		internal System.Windows.Forms.ToolStripMenuItem HelpTestDrawWnd;
		internal System.Windows.Forms.ToolStripMenuItem HelpTestMainWnd;
		internal System.Windows.Forms.ToolStripSeparator ToolStripMenuItem28;
		/// <summary>
		/// Checked by InitSetMenu when the MISCCONTROL capture parameter has bit 7 or bit 23 set.
		/// </summary>
		internal System.Windows.Forms.ToolStripMenuItem HelpDisableActive;
		/// <summary>
		/// Checked by InitSetMenu when CONVERT_NOSYNCSCREEN reads nonzero.
		/// </summary>
		internal System.Windows.Forms.ToolStripMenuItem HelpDisableSyncVert;
		internal System.Windows.Forms.ToolStripSeparator ToolStripMenuItem29;
		internal System.Windows.Forms.ToolStripMenuItem HelpSetAllocBuf;
		internal System.Windows.Forms.ToolStripMenuItem HelpLockBufSize;
		/// <summary>
		/// InitSetMenu disables it once SetNTDriver(0) returns nonzero and does not re-enable it.
		/// </summary>
		internal System.Windows.Forms.ToolStripMenuItem HelpRegDevDriver;
		internal System.Windows.Forms.ToolStripSeparator ToolStripMenuItem30;
		internal System.Windows.Forms.ToolStripMenuItem HelpDemoHelp;
		internal System.Windows.Forms.ToolStripSeparator ToolStripMenuItem31;
		/// <summary>
		/// F2 stops any active capture, shows the signal dialog and then re-reads the buffer
		/// header.
		/// </summary>
		internal System.Windows.Forms.ToolStripMenuItem HelpSignalInfo;
		internal System.Windows.Forms.ToolStripMenuItem HelpExtTrigger;
		internal System.Windows.Forms.ToolStripMenuItem HelpAbout;
		/// <summary>
		/// Disabled label; InitSetMenu replaces its text with the model string from GetTypeCode,
		/// prefixed with '_' when the code is negative.
		/// </summary>
		private System.Windows.Forms.ToolStripMenuItem OKModel;
		/// <summary>
		/// Shared by image loading and config loading; each caller sets Filter and FilterIndex
		/// before showing it.
		/// </summary>
		private OpenFileDialog openFileDialog1;
		/// <summary>
		/// Shared by the save helpers, which likewise reset Filter, FilterIndex and DefaultExt
		/// before each use.
		/// </summary>
		private SaveFileDialog saveFileDialog1;

		/// <summary>
		/// Releases the designer container, if there is one, before the base form disposes its
		/// controls.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// All objects are created first. Layout is then suspended while each item's text, size,
		/// shortcut and handler are set, and resumed at the end, so the strip lays itself out once.
		/// The form-level Load, Paint and FormClosed handlers are attached last.
		/// </summary>
		private void InitializeComponent()
		{
			this.MainMenuStrip = new System.Windows.Forms.MenuStrip();
			this.MenuFile = new System.Windows.Forms.ToolStripMenuItem();
			this.FileLoadFile = new System.Windows.Forms.ToolStripMenuItem();
			this.FileSaveScreen = new System.Windows.Forms.ToolStripMenuItem();
			this.FileSaveBuffer = new System.Windows.Forms.ToolStripMenuItem();
			this.ToolStripMenuItem9 = new System.Windows.Forms.ToolStripSeparator();
			this.FileCopyToClipb = new System.Windows.Forms.ToolStripMenuItem();
			this.ToolStripMenuItem10 = new System.Windows.Forms.ToolStripSeparator();
			this.FileSetToZero = new System.Windows.Forms.ToolStripMenuItem();
			this.FileSetToBand = new System.Windows.Forms.ToolStripMenuItem();
			this.FileZeroAllBuffer = new System.Windows.Forms.ToolStripMenuItem();
			this.ToolStripMenuItem11 = new System.Windows.Forms.ToolStripSeparator();
			this.FilePrintPic = new System.Windows.Forms.ToolStripMenuItem();
			this.ToolStripMenuItem12 = new System.Windows.Forms.ToolStripSeparator();
			this.FileLoadConfigFile = new System.Windows.Forms.ToolStripMenuItem();
			this.FileSaveConfigFile = new System.Windows.Forms.ToolStripMenuItem();
			this.ToolStripMenuItem13 = new System.Windows.Forms.ToolStripSeparator();
			this.FileExitOkdemo = new System.Windows.Forms.ToolStripMenuItem();
			this.MenuOption = new System.Windows.Forms.ToolStripMenuItem();
			this.OptionSetupVideo = new System.Windows.Forms.ToolStripMenuItem();
			this.OptionCapSequence = new System.Windows.Forms.ToolStripMenuItem();
			this.OptionFillingLut = new System.Windows.Forms.ToolStripMenuItem();
			this.ToolStripMenuItem1 = new System.Windows.Forms.ToolStripSeparator();
			this.OptionCenterScreen = new System.Windows.Forms.ToolStripMenuItem();
			this.OptionEnableMask = new System.Windows.Forms.ToolStripMenuItem();
			this.ToolStripMenuItem2 = new System.Windows.Forms.ToolStripSeparator();
			this.OptionMakeXMirror = new System.Windows.Forms.ToolStripMenuItem();
			this.OptionMakeYMirror = new System.Windows.Forms.ToolStripMenuItem();
			this.OptionUpToRight = new System.Windows.Forms.ToolStripMenuItem();
			this.OptionUpToLeft = new System.Windows.Forms.ToolStripMenuItem();
			this.ToolStripMenuItem3 = new System.Windows.Forms.ToolStripSeparator();
			this.OptionNormainLut = new System.Windows.Forms.ToolStripMenuItem();
			this.OptionInverseinLut = new System.Windows.Forms.ToolStripMenuItem();
			this.ToolStripMenuItem4 = new System.Windows.Forms.ToolStripSeparator();
			this.OptionMatchClient = new System.Windows.Forms.ToolStripMenuItem();
			this.OptionSetMatchSize = new System.Windows.Forms.ToolStripMenuItem();
			this.ToolStripMenuItem5 = new System.Windows.Forms.ToolStripSeparator();
			this.OptionReplayBuffer = new System.Windows.Forms.ToolStripMenuItem();
			this.OptionReplayMemory = new System.Windows.Forms.ToolStripMenuItem();
			this.OptionReplayFile = new System.Windows.Forms.ToolStripMenuItem();
			this.ToolStripMenuItem6 = new System.Windows.Forms.ToolStripSeparator();
			this.OptionBufferToScreen = new System.Windows.Forms.ToolStripMenuItem();
			this.OptionScreenToBuffer = new System.Windows.Forms.ToolStripMenuItem();
			this.OptionBuffer0ToBuffer1 = new System.Windows.Forms.ToolStripMenuItem();
			this.OptionBuffer1ToBuffer0 = new System.Windows.Forms.ToolStripMenuItem();
			this.ToolStripMenuItem7 = new System.Windows.Forms.ToolStripSeparator();
			this.OptionBufferToFrame = new System.Windows.Forms.ToolStripMenuItem();
			this.OptionFrameToBuffer = new System.Windows.Forms.ToolStripMenuItem();
			this.OptionFrameToScreen = new System.Windows.Forms.ToolStripMenuItem();
			this.ToolStripMenuItem8 = new System.Windows.Forms.ToolStripSeparator();
			this.OptionSelectCard = new System.Windows.Forms.ToolStripMenuItem();
			this.MenuCapture = new System.Windows.Forms.ToolStripMenuItem();
			this.CaptureBackToScreen = new System.Windows.Forms.ToolStripMenuItem();
			this.ToolStripMenuItem14 = new System.Windows.Forms.ToolStripSeparator();
			this.CaptureCapToBuffer = new System.Windows.Forms.ToolStripMenuItem();
			this.CaptureLoopToBuffer = new System.Windows.Forms.ToolStripMenuItem();
			this.ToolStripMenuItem15 = new System.Windows.Forms.ToolStripSeparator();
			this.CaptureSeqCapToBuf = new System.Windows.Forms.ToolStripMenuItem();
			this.CaptureLoopSeqCapToBuf = new System.Windows.Forms.ToolStripMenuItem();
			this.ToolStripMenuItem16 = new System.Windows.Forms.ToolStripSeparator();
			this.CaptureCapToMemory = new System.Windows.Forms.ToolStripMenuItem();
			this.CaptureCapToSeqFile = new System.Windows.Forms.ToolStripMenuItem();
			this.ToolStripMenuItem17 = new System.Windows.Forms.ToolStripSeparator();
			this.CaptureCapToInDirect = new System.Windows.Forms.ToolStripMenuItem();
			this.CaptureInterToInDirect = new System.Windows.Forms.ToolStripMenuItem();
			this.CaptureCapToPseudo = new System.Windows.Forms.ToolStripMenuItem();
			this.ToolStripMenuItem18 = new System.Windows.Forms.ToolStripSeparator();
			this.CaptureCapToDirect = new System.Windows.Forms.ToolStripMenuItem();
			this.CaptureCapToForever = new System.Windows.Forms.ToolStripMenuItem();
			this.ToolStripMenuItem19 = new System.Windows.Forms.ToolStripSeparator();
			this.CaptureContToBuffer0 = new System.Windows.Forms.ToolStripMenuItem();
			this.CaptureContToBuffer1 = new System.Windows.Forms.ToolStripMenuItem();
			this.ToolStripMenuItem20 = new System.Windows.Forms.ToolStripSeparator();
			this.CaptureCapToFrame = new System.Windows.Forms.ToolStripMenuItem();
			this.ToolStripMenuItem21 = new System.Windows.Forms.ToolStripSeparator();
			this.CaptureMulChanCap = new System.Windows.Forms.ToolStripMenuItem();
			this.CaptureMulChanCapSub = new System.Windows.Forms.ToolStripMenuItem();
			this.ToolStripMenuItem22 = new System.Windows.Forms.ToolStripSeparator();
			this.CaptureAsyncMulCap = new System.Windows.Forms.ToolStripMenuItem();
			this.CaptureSyncMulCap = new System.Windows.Forms.ToolStripMenuItem();
			this.ToolStripMenuItem23 = new System.Windows.Forms.ToolStripSeparator();
			this.CaptureAudio = new System.Windows.Forms.ToolStripMenuItem();
			this.ToolStripMenuItem24 = new System.Windows.Forms.ToolStripSeparator();
			this.CaptureMpeg2 = new System.Windows.Forms.ToolStripMenuItem();
			this.Playback = new System.Windows.Forms.ToolStripMenuItem();
			this.PlaybackDispFromBuffer = new System.Windows.Forms.ToolStripMenuItem();
			this.PlaybackLoopFromBuffer = new System.Windows.Forms.ToolStripMenuItem();
			this.PlaybackInterFromBuffer = new System.Windows.Forms.ToolStripMenuItem();
			this.ToolStripMenuItem25 = new System.Windows.Forms.ToolStripSeparator();
			this.PlaybackDispFromMemory = new System.Windows.Forms.ToolStripMenuItem();
			this.PlaybackDispFromFile = new System.Windows.Forms.ToolStripMenuItem();
			this.ToolStripMenuItem26 = new System.Windows.Forms.ToolStripSeparator();
			this.PlaybackCapToMonitor = new System.Windows.Forms.ToolStripMenuItem();
			this.PlaybackDispFromFrame = new System.Windows.Forms.ToolStripMenuItem();
			this.ToolStripMenuItem27 = new System.Windows.Forms.ToolStripSeparator();
			this.PlaybackNormalLut = new System.Windows.Forms.ToolStripMenuItem();
			this.PlaybackInverseLut = new System.Windows.Forms.ToolStripMenuItem();
			this.PlaybackAbsoluteLut = new System.Windows.Forms.ToolStripMenuItem();
			this.PlaybackAbsoluteDsa = new System.Windows.Forms.ToolStripMenuItem();
			this.Freeze = new System.Windows.Forms.ToolStripMenuItem();
			this.Active = new System.Windows.Forms.ToolStripMenuItem();
			this.SingleCap = new System.Windows.Forms.ToolStripMenuItem();
			this.MenuHelp = new System.Windows.Forms.ToolStripMenuItem();
			this.HelpTestVGACard = new System.Windows.Forms.ToolStripMenuItem();
			this.HelpTestDrawWnd = new System.Windows.Forms.ToolStripMenuItem();
			this.HelpTestMainWnd = new System.Windows.Forms.ToolStripMenuItem();
			this.ToolStripMenuItem28 = new System.Windows.Forms.ToolStripSeparator();
			this.HelpDisableActive = new System.Windows.Forms.ToolStripMenuItem();
			this.HelpDisableSyncVert = new System.Windows.Forms.ToolStripMenuItem();
			this.ToolStripMenuItem29 = new System.Windows.Forms.ToolStripSeparator();
			this.HelpSetAllocBuf = new System.Windows.Forms.ToolStripMenuItem();
			this.HelpLockBufSize = new System.Windows.Forms.ToolStripMenuItem();
			this.HelpRegDevDriver = new System.Windows.Forms.ToolStripMenuItem();
			this.ToolStripMenuItem30 = new System.Windows.Forms.ToolStripSeparator();
			this.HelpDemoHelp = new System.Windows.Forms.ToolStripMenuItem();
			this.ToolStripMenuItem31 = new System.Windows.Forms.ToolStripSeparator();
			this.HelpSignalInfo = new System.Windows.Forms.ToolStripMenuItem();
			this.HelpExtTrigger = new System.Windows.Forms.ToolStripMenuItem();
			this.HelpAbout = new System.Windows.Forms.ToolStripMenuItem();
			this.OKModel = new System.Windows.Forms.ToolStripMenuItem();
			this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
			this.saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
			this.MainMenuStrip.SuspendLayout();
			this.SuspendLayout();
			// 
			// MainMenuStrip
			// 
			this.MainMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.MenuFile,
            this.MenuOption,
            this.MenuCapture,
            this.Playback,
            this.Freeze,
            this.Active,
            this.SingleCap,
            this.MenuHelp,
            this.OKModel});
			this.MainMenuStrip.Location = new System.Drawing.Point(0, 0);
			this.MainMenuStrip.Name = "MainMenuStrip";
			this.MainMenuStrip.Size = new System.Drawing.Size(575, 25);
			this.MainMenuStrip.TabIndex = 1;
			this.MainMenuStrip.Text = "MenuStrip1";
			this.MainMenuStrip.ItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.MainMenuStrip_ItemClicked);
			// 
			// MenuFile
			// 
			this.MenuFile.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.FileLoadFile,
            this.FileSaveScreen,
            this.FileSaveBuffer,
            this.ToolStripMenuItem9,
            this.FileCopyToClipb,
            this.ToolStripMenuItem10,
            this.FileSetToZero,
            this.FileSetToBand,
            this.FileZeroAllBuffer,
            this.ToolStripMenuItem11,
            this.FilePrintPic,
            this.ToolStripMenuItem12,
            this.FileLoadConfigFile,
            this.FileSaveConfigFile,
            this.ToolStripMenuItem13,
            this.FileExitOkdemo});
			this.MenuFile.Name = "MenuFile";
			this.MenuFile.Size = new System.Drawing.Size(50, 21);
			this.MenuFile.Text = "&F文件";
			// 
			// FileLoadFile
			// 
			this.FileLoadFile.Name = "FileLoadFile";
			this.FileLoadFile.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.L | System.Windows.Forms.Keys.Control)));
			this.FileLoadFile.Size = new System.Drawing.Size(224, 22);
			this.FileLoadFile.Text = "&L 装入图象文件...";
			this.FileLoadFile.Click += new System.EventHandler(this.FileLoadFile_Click);
			// 
			// FileSaveScreen
			// 
			this.FileSaveScreen.Name = "FileSaveScreen";
			this.FileSaveScreen.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.S | System.Windows.Forms.Keys.Control)));
			this.FileSaveScreen.Size = new System.Drawing.Size(224, 22);
			this.FileSaveScreen.Text = "&S 存屏幕图象文件...";
			this.FileSaveScreen.Click += new System.EventHandler(this.FileSaveScreen_Click);
			// 
			// FileSaveBuffer
			// 
			this.FileSaveBuffer.Name = "FileSaveBuffer";
			this.FileSaveBuffer.Size = new System.Drawing.Size(224, 22);
			this.FileSaveBuffer.Text = "&B 存缓存图象文件...";
			this.FileSaveBuffer.Click += new System.EventHandler(this.FileSaveBuffer_Click);
			// 
			// ToolStripMenuItem9
			// 
			this.ToolStripMenuItem9.Name = "ToolStripMenuItem9";
			this.ToolStripMenuItem9.Size = new System.Drawing.Size(221, 6);
			// 
			// FileCopyToClipb
			// 
			this.FileCopyToClipb.Name = "FileCopyToClipb";
			this.FileCopyToClipb.Size = new System.Drawing.Size(224, 22);
			this.FileCopyToClipb.Text = "&Y 拷贝到粘贴板";
			// 
			// ToolStripMenuItem10
			// 
			this.ToolStripMenuItem10.Name = "ToolStripMenuItem10";
			this.ToolStripMenuItem10.Size = new System.Drawing.Size(221, 6);
			// 
			// FileSetToZero
			// 
			this.FileSetToZero.Name = "FileSetToZero";
			this.FileSetToZero.Size = new System.Drawing.Size(224, 22);
			this.FileSetToZero.Text = "&C 图象清零 ";
			this.FileSetToZero.Click += new System.EventHandler(this.FileSetToZero_Click);
			// 
			// FileSetToBand
			// 
			this.FileSetToBand.Name = "FileSetToBand";
			this.FileSetToBand.Size = new System.Drawing.Size(224, 22);
			this.FileSetToBand.Text = "&T 置条带图象 ";
			this.FileSetToBand.Click += new System.EventHandler(this.FileSetToBand_Click);
			// 
			// FileZeroAllBuffer
			// 
			this.FileZeroAllBuffer.Name = "FileZeroAllBuffer";
			this.FileZeroAllBuffer.Size = new System.Drawing.Size(224, 22);
			this.FileZeroAllBuffer.Text = "&A 清零整个缓存 ";
			// 
			// ToolStripMenuItem11
			// 
			this.ToolStripMenuItem11.Name = "ToolStripMenuItem11";
			this.ToolStripMenuItem11.Size = new System.Drawing.Size(221, 6);
			// 
			// FilePrintPic
			// 
			this.FilePrintPic.Name = "FilePrintPic";
			this.FilePrintPic.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.P | System.Windows.Forms.Keys.Control)));
			this.FilePrintPic.Size = new System.Drawing.Size(224, 22);
			this.FilePrintPic.Text = "&P 打印图像... ";
			// 
			// ToolStripMenuItem12
			// 
			this.ToolStripMenuItem12.Name = "ToolStripMenuItem12";
			this.ToolStripMenuItem12.Size = new System.Drawing.Size(221, 6);
			// 
			// FileLoadConfigFile
			// 
			this.FileLoadConfigFile.Name = "FileLoadConfigFile";
			this.FileLoadConfigFile.Size = new System.Drawing.Size(224, 22);
			this.FileLoadConfigFile.Text = "&O 装入设置文件 ";
			this.FileLoadConfigFile.Click += new System.EventHandler(this.FileLoadConfigFile_Click);
			// 
			// FileSaveConfigFile
			// 
			this.FileSaveConfigFile.Name = "FileSaveConfigFile";
			this.FileSaveConfigFile.Size = new System.Drawing.Size(224, 22);
			this.FileSaveConfigFile.Text = "&V 存盘设置文件 ";
			this.FileSaveConfigFile.Click += new System.EventHandler(this.FileSaveConfigFile_Click);
			// 
			// ToolStripMenuItem13
			// 
			this.ToolStripMenuItem13.Name = "ToolStripMenuItem13";
			this.ToolStripMenuItem13.Size = new System.Drawing.Size(221, 6);
			// 
			// FileExitOkdemo
			// 
			this.FileExitOkdemo.Name = "FileExitOkdemo";
			this.FileExitOkdemo.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.X | System.Windows.Forms.Keys.Control)));
			this.FileExitOkdemo.Size = new System.Drawing.Size(224, 22);
			this.FileExitOkdemo.Text = "&E 退出 ";
			this.FileExitOkdemo.Click += new System.EventHandler(this.FileExitOkdemo_Click);
			// 
			// MenuOption
			// 
			this.MenuOption.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.OptionSetupVideo,
            this.OptionCapSequence,
            this.OptionFillingLut,
            this.ToolStripMenuItem1,
            this.OptionCenterScreen,
            this.OptionEnableMask,
            this.ToolStripMenuItem2,
            this.OptionMakeXMirror,
            this.OptionMakeYMirror,
            this.OptionUpToRight,
            this.OptionUpToLeft,
            this.ToolStripMenuItem3,
            this.OptionNormainLut,
            this.OptionInverseinLut,
            this.ToolStripMenuItem4,
            this.OptionMatchClient,
            this.OptionSetMatchSize,
            this.ToolStripMenuItem5,
            this.OptionReplayBuffer,
            this.OptionReplayMemory,
            this.OptionReplayFile,
            this.ToolStripMenuItem6,
            this.OptionBufferToScreen,
            this.OptionScreenToBuffer,
            this.OptionBuffer0ToBuffer1,
            this.OptionBuffer1ToBuffer0,
            this.ToolStripMenuItem7,
            this.OptionBufferToFrame,
            this.OptionFrameToBuffer,
            this.OptionFrameToScreen,
            this.ToolStripMenuItem8,
            this.OptionSelectCard});
			this.MenuOption.Name = "MenuOption";
			this.MenuOption.Size = new System.Drawing.Size(54, 21);
			this.MenuOption.Text = "&O选项";
			// 
			// OptionSetupVideo
			// 
			this.OptionSetupVideo.Name = "OptionSetupVideo";
			this.OptionSetupVideo.Size = new System.Drawing.Size(225, 22);
			this.OptionSetupVideo.Text = "&S 设置参数... ";
			// 
			// OptionCapSequence
			// 
			this.OptionCapSequence.Name = "OptionCapSequence";
			this.OptionCapSequence.Size = new System.Drawing.Size(225, 22);
			this.OptionCapSequence.Text = "&C 序列采集...";
			// 
			// OptionFillingLut
			// 
			this.OptionFillingLut.Name = "OptionFillingLut";
			this.OptionFillingLut.Size = new System.Drawing.Size(225, 22);
			this.OptionFillingLut.Text = "&L 设置查找表...";
			// 
			// ToolStripMenuItem1
			// 
			this.ToolStripMenuItem1.Name = "ToolStripMenuItem1";
			this.ToolStripMenuItem1.Size = new System.Drawing.Size(222, 6);
			// 
			// OptionCenterScreen
			// 
			this.OptionCenterScreen.Name = "OptionCenterScreen";
			this.OptionCenterScreen.Size = new System.Drawing.Size(225, 22);
			this.OptionCenterScreen.Text = "&C 使采到屏幕中心 ";
			// 
			// OptionEnableMask
			// 
			this.OptionEnableMask.Name = "OptionEnableMask";
			this.OptionEnableMask.Size = new System.Drawing.Size(225, 22);
			this.OptionEnableMask.Text = "&E 允许位屏蔽 ";
			this.OptionEnableMask.Click += new System.EventHandler(this.OptionEnableMask_Click);
			// 
			// ToolStripMenuItem2
			// 
			this.ToolStripMenuItem2.Name = "ToolStripMenuItem2";
			this.ToolStripMenuItem2.Size = new System.Drawing.Size(222, 6);
			// 
			// OptionMakeXMirror
			// 
			this.OptionMakeXMirror.Name = "OptionMakeXMirror";
			this.OptionMakeXMirror.Size = new System.Drawing.Size(225, 22);
			this.OptionMakeXMirror.Text = "&H 水平方向镜象 ";
			// 
			// OptionMakeYMirror
			// 
			this.OptionMakeYMirror.Name = "OptionMakeYMirror";
			this.OptionMakeYMirror.Size = new System.Drawing.Size(225, 22);
			this.OptionMakeYMirror.Text = "&V 垂直方向镜象 ";
			// 
			// OptionUpToRight
			// 
			this.OptionUpToRight.Name = "OptionUpToRight";
			this.OptionUpToRight.Size = new System.Drawing.Size(225, 22);
			this.OptionUpToRight.Text = "&D 向右旋转90度";
			// 
			// OptionUpToLeft
			// 
			this.OptionUpToLeft.Name = "OptionUpToLeft";
			this.OptionUpToLeft.Size = new System.Drawing.Size(225, 22);
			this.OptionUpToLeft.Text = "&G 向左旋转90度";
			// 
			// ToolStripMenuItem3
			// 
			this.ToolStripMenuItem3.Name = "ToolStripMenuItem3";
			this.ToolStripMenuItem3.Size = new System.Drawing.Size(222, 6);
			// 
			// OptionNormainLut
			// 
			this.OptionNormainLut.Name = "OptionNormainLut";
			this.OptionNormainLut.Size = new System.Drawing.Size(225, 22);
			this.OptionNormainLut.Text = "&N 正向输入查找表";
			this.OptionNormainLut.Click += new System.EventHandler(this.OptionNormainLut_Click);
			// 
			// OptionInverseinLut
			// 
			this.OptionInverseinLut.Name = "OptionInverseinLut";
			this.OptionInverseinLut.Size = new System.Drawing.Size(225, 22);
			this.OptionInverseinLut.Text = "&I 反向输入查找表";
			this.OptionInverseinLut.Click += new System.EventHandler(this.OptionInverseinLut_Click);
			// 
			// ToolStripMenuItem4
			// 
			this.ToolStripMenuItem4.Name = "ToolStripMenuItem4";
			this.ToolStripMenuItem4.Size = new System.Drawing.Size(222, 6);
			// 
			// OptionMatchClient
			// 
			this.OptionMatchClient.Name = "OptionMatchClient";
			this.OptionMatchClient.Size = new System.Drawing.Size(225, 22);
			this.OptionMatchClient.Text = "&M 匹配用户窗 ";
			// 
			// OptionSetMatchSize
			// 
			this.OptionSetMatchSize.Name = "OptionSetMatchSize";
			this.OptionSetMatchSize.Size = new System.Drawing.Size(225, 22);
			this.OptionSetMatchSize.Text = "&W 设置用户窗大小 ";
			// 
			// ToolStripMenuItem5
			// 
			this.ToolStripMenuItem5.Name = "ToolStripMenuItem5";
			this.ToolStripMenuItem5.Size = new System.Drawing.Size(222, 6);
			// 
			// OptionReplayBuffer
			// 
			this.OptionReplayBuffer.Name = "OptionReplayBuffer";
			this.OptionReplayBuffer.Size = new System.Drawing.Size(225, 22);
			this.OptionReplayBuffer.Text = "&B 回放缓存...";
			// 
			// OptionReplayMemory
			// 
			this.OptionReplayMemory.Name = "OptionReplayMemory";
			this.OptionReplayMemory.Size = new System.Drawing.Size(225, 22);
			this.OptionReplayMemory.Text = "&M 回放内存...";
			// 
			// OptionReplayFile
			// 
			this.OptionReplayFile.Name = "OptionReplayFile";
			this.OptionReplayFile.Size = new System.Drawing.Size(225, 22);
			this.OptionReplayFile.Text = "&F 回放序列文件...";
			// 
			// ToolStripMenuItem6
			// 
			this.ToolStripMenuItem6.Name = "ToolStripMenuItem6";
			this.ToolStripMenuItem6.Size = new System.Drawing.Size(222, 6);
			// 
			// OptionBufferToScreen
			// 
			this.OptionBufferToScreen.Name = "OptionBufferToScreen";
			this.OptionBufferToScreen.Size = new System.Drawing.Size(225, 22);
			this.OptionBufferToScreen.Text = "&U 缓存0传送到屏幕 ";
			this.OptionBufferToScreen.Click += new System.EventHandler(this.OptionBufferToScreen_Click);
			// 
			// OptionScreenToBuffer
			// 
			this.OptionScreenToBuffer.Name = "OptionScreenToBuffer";
			this.OptionScreenToBuffer.Size = new System.Drawing.Size(225, 22);
			this.OptionScreenToBuffer.Text = "&R 屏幕传送到缓存0 ";
			this.OptionScreenToBuffer.Click += new System.EventHandler(this.OptionScreenToBuffer_Click);
			// 
			// OptionBuffer0ToBuffer1
			// 
			this.OptionBuffer0ToBuffer1.Name = "OptionBuffer0ToBuffer1";
			this.OptionBuffer0ToBuffer1.Size = new System.Drawing.Size(225, 22);
			this.OptionBuffer0ToBuffer1.Text = "&0 缓存的第0幅传送到第1幅 ";
			this.OptionBuffer0ToBuffer1.Click += new System.EventHandler(this.OptionBuffer0ToBuffer1_Click);
			// 
			// OptionBuffer1ToBuffer0
			// 
			this.OptionBuffer1ToBuffer0.Name = "OptionBuffer1ToBuffer0";
			this.OptionBuffer1ToBuffer0.Size = new System.Drawing.Size(225, 22);
			this.OptionBuffer1ToBuffer0.Text = "&1 缓存的第1幅传送到第0幅 ";
			this.OptionBuffer1ToBuffer0.Click += new System.EventHandler(this.OptionBuffer1ToBuffer0_Click);
			// 
			// ToolStripMenuItem7
			// 
			this.ToolStripMenuItem7.Name = "ToolStripMenuItem7";
			this.ToolStripMenuItem7.Size = new System.Drawing.Size(222, 6);
			// 
			// OptionBufferToFrame
			// 
			this.OptionBufferToFrame.Name = "OptionBufferToFrame";
			this.OptionBufferToFrame.Size = new System.Drawing.Size(225, 22);
			this.OptionBufferToFrame.Text = "&U 缓存的第0幅传到帧存";
			this.OptionBufferToFrame.Click += new System.EventHandler(this.OptionBufferToFrame_Click);
			// 
			// OptionFrameToBuffer
			// 
			this.OptionFrameToBuffer.Name = "OptionFrameToBuffer";
			this.OptionFrameToBuffer.Size = new System.Drawing.Size(225, 22);
			this.OptionFrameToBuffer.Text = "&R 帧存传到缓存的第0幅";
			this.OptionFrameToBuffer.Click += new System.EventHandler(this.OptionFrameToBuffer_Click);
			// 
			// OptionFrameToScreen
			// 
			this.OptionFrameToScreen.Name = "OptionFrameToScreen";
			this.OptionFrameToScreen.Size = new System.Drawing.Size(225, 22);
			this.OptionFrameToScreen.Text = "&S 帧存传到屏幕";
			this.OptionFrameToScreen.Click += new System.EventHandler(this.OptionFrameToScreen_Click);
			// 
			// ToolStripMenuItem8
			// 
			this.ToolStripMenuItem8.Name = "ToolStripMenuItem8";
			this.ToolStripMenuItem8.Size = new System.Drawing.Size(222, 6);
			// 
			// OptionSelectCard
			// 
			this.OptionSelectCard.Name = "OptionSelectCard";
			this.OptionSelectCard.ShortcutKeys = System.Windows.Forms.Keys.F3;
			this.OptionSelectCard.Size = new System.Drawing.Size(225, 22);
			this.OptionSelectCard.Text = "&B 选用图象板...";
			this.OptionSelectCard.Click += new System.EventHandler(this.OptionSelectCard_Click);
			// 
			// MenuCapture
			// 
			this.MenuCapture.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.CaptureBackToScreen,
            this.ToolStripMenuItem14,
            this.CaptureCapToBuffer,
            this.CaptureLoopToBuffer,
            this.ToolStripMenuItem15,
            this.CaptureSeqCapToBuf,
            this.CaptureLoopSeqCapToBuf,
            this.ToolStripMenuItem16,
            this.CaptureCapToMemory,
            this.CaptureCapToSeqFile,
            this.ToolStripMenuItem17,
            this.CaptureCapToInDirect,
            this.CaptureInterToInDirect,
            this.CaptureCapToPseudo,
            this.ToolStripMenuItem18,
            this.CaptureCapToDirect,
            this.CaptureCapToForever,
            this.ToolStripMenuItem19,
            this.CaptureContToBuffer0,
            this.CaptureContToBuffer1,
            this.ToolStripMenuItem20,
            this.CaptureCapToFrame,
            this.ToolStripMenuItem21,
            this.CaptureMulChanCap,
            this.CaptureMulChanCapSub,
            this.ToolStripMenuItem22,
            this.CaptureAsyncMulCap,
            this.CaptureSyncMulCap,
            this.ToolStripMenuItem23,
            this.CaptureAudio,
            this.ToolStripMenuItem24,
            this.CaptureMpeg2});
			this.MenuCapture.Name = "MenuCapture";
			this.MenuCapture.Size = new System.Drawing.Size(52, 21);
			this.MenuCapture.Text = "&C采集";
			// 
			// CaptureBackToScreen
			// 
			this.CaptureBackToScreen.Name = "CaptureBackToScreen";
			this.CaptureBackToScreen.Size = new System.Drawing.Size(216, 22);
			this.CaptureBackToScreen.Text = "&E 使序列采集时显示?";
			// 
			// ToolStripMenuItem14
			// 
			this.ToolStripMenuItem14.Name = "ToolStripMenuItem14";
			this.ToolStripMenuItem14.Size = new System.Drawing.Size(213, 6);
			// 
			// CaptureCapToBuffer
			// 
			this.CaptureCapToBuffer.Name = "CaptureCapToBuffer";
			this.CaptureCapToBuffer.Size = new System.Drawing.Size(216, 22);
			this.CaptureCapToBuffer.Text = "&B 序列采到缓存";
			// 
			// CaptureLoopToBuffer
			// 
			this.CaptureLoopToBuffer.Name = "CaptureLoopToBuffer";
			this.CaptureLoopToBuffer.ShortcutKeys = System.Windows.Forms.Keys.F4;
			this.CaptureLoopToBuffer.Size = new System.Drawing.Size(216, 22);
			this.CaptureLoopToBuffer.Text = "&L (循环)序列采到缓存";
			// 
			// ToolStripMenuItem15
			// 
			this.ToolStripMenuItem15.Name = "ToolStripMenuItem15";
			this.ToolStripMenuItem15.Size = new System.Drawing.Size(213, 6);
			// 
			// CaptureSeqCapToBuf
			// 
			this.CaptureSeqCapToBuf.Name = "CaptureSeqCapToBuf";
			this.CaptureSeqCapToBuf.Size = new System.Drawing.Size(216, 22);
			this.CaptureSeqCapToBuf.Text = "&C 中断控制采到缓存";
			// 
			// CaptureLoopSeqCapToBuf
			// 
			this.CaptureLoopSeqCapToBuf.Name = "CaptureLoopSeqCapToBuf";
			this.CaptureLoopSeqCapToBuf.Size = new System.Drawing.Size(216, 22);
			this.CaptureLoopSeqCapToBuf.Text = "&C (循环)中断控制采到缓存";
			// 
			// ToolStripMenuItem16
			// 
			this.ToolStripMenuItem16.Name = "ToolStripMenuItem16";
			this.ToolStripMenuItem16.Size = new System.Drawing.Size(213, 6);
			// 
			// CaptureCapToMemory
			// 
			this.CaptureCapToMemory.Name = "CaptureCapToMemory";
			this.CaptureCapToMemory.Size = new System.Drawing.Size(216, 22);
			this.CaptureCapToMemory.Text = "&M -序列采到内存";
			// 
			// CaptureCapToSeqFile
			// 
			this.CaptureCapToSeqFile.Name = "CaptureCapToSeqFile";
			this.CaptureCapToSeqFile.Size = new System.Drawing.Size(216, 22);
			this.CaptureCapToSeqFile.Text = "&F -序列采到文件";
			// 
			// ToolStripMenuItem17
			// 
			this.ToolStripMenuItem17.Name = "ToolStripMenuItem17";
			this.ToolStripMenuItem17.Size = new System.Drawing.Size(213, 6);
			// 
			// CaptureCapToInDirect
			// 
			this.CaptureCapToInDirect.Name = "CaptureCapToInDirect";
			this.CaptureCapToInDirect.Size = new System.Drawing.Size(216, 22);
			this.CaptureCapToInDirect.Text = "&I (经缓存)实时显示-";
			this.CaptureCapToInDirect.Click += new System.EventHandler(this.CaptureCapToInDirect_Click);
			// 
			// CaptureInterToInDirect
			// 
			this.CaptureInterToInDirect.Name = "CaptureInterToInDirect";
			this.CaptureInterToInDirect.Size = new System.Drawing.Size(216, 22);
			this.CaptureInterToInDirect.Text = "&I (中断经缓存)实时显示-";
			// 
			// CaptureCapToPseudo
			// 
			this.CaptureCapToPseudo.Name = "CaptureCapToPseudo";
			this.CaptureCapToPseudo.Size = new System.Drawing.Size(216, 22);
			this.CaptureCapToPseudo.Text = "&P -(经缓存)伪彩色显示";
			// 
			// ToolStripMenuItem18
			// 
			this.ToolStripMenuItem18.Name = "ToolStripMenuItem18";
			this.ToolStripMenuItem18.Size = new System.Drawing.Size(213, 6);
			// 
			// CaptureCapToDirect
			// 
			this.CaptureCapToDirect.Name = "CaptureCapToDirect";
			this.CaptureCapToDirect.Size = new System.Drawing.Size(216, 22);
			this.CaptureCapToDirect.Text = "&D (待停）实时显示";
			// 
			// CaptureCapToForever
			// 
			this.CaptureCapToForever.Name = "CaptureCapToForever";
			this.CaptureCapToForever.Size = new System.Drawing.Size(216, 22);
			this.CaptureCapToForever.Text = "&O (恒久）实时显示";
			// 
			// ToolStripMenuItem19
			// 
			this.ToolStripMenuItem19.Name = "ToolStripMenuItem19";
			this.ToolStripMenuItem19.Size = new System.Drawing.Size(213, 6);
			// 
			// CaptureContToBuffer0
			// 
			this.CaptureContToBuffer0.Name = "CaptureContToBuffer0";
			this.CaptureContToBuffer0.Size = new System.Drawing.Size(216, 22);
			this.CaptureContToBuffer0.Text = "&0 实时采到缓存的第0幅";
			this.CaptureContToBuffer0.Click += new System.EventHandler(this.CaptureContToBuffer0_Click);
			// 
			// CaptureContToBuffer1
			// 
			this.CaptureContToBuffer1.Name = "CaptureContToBuffer1";
			this.CaptureContToBuffer1.Size = new System.Drawing.Size(216, 22);
			this.CaptureContToBuffer1.Text = "&1 实时采到缓存的第1幅";
			this.CaptureContToBuffer1.Click += new System.EventHandler(this.CaptureContToBuffer1_Click);
			// 
			// ToolStripMenuItem20
			// 
			this.ToolStripMenuItem20.Name = "ToolStripMenuItem20";
			this.ToolStripMenuItem20.Size = new System.Drawing.Size(213, 6);
			// 
			// CaptureCapToFrame
			// 
			this.CaptureCapToFrame.Name = "CaptureCapToFrame";
			this.CaptureCapToFrame.Size = new System.Drawing.Size(216, 22);
			this.CaptureCapToFrame.Text = "&V 采到帧存";
			this.CaptureCapToFrame.Click += new System.EventHandler(this.CaptureCapToFrame_Click);
			// 
			// ToolStripMenuItem21
			// 
			this.ToolStripMenuItem21.Name = "ToolStripMenuItem21";
			this.ToolStripMenuItem21.Size = new System.Drawing.Size(213, 6);
			// 
			// CaptureMulChanCap
			// 
			this.CaptureMulChanCap.Name = "CaptureMulChanCap";
			this.CaptureMulChanCap.Size = new System.Drawing.Size(216, 22);
			this.CaptureMulChanCap.Text = "&M 多通道分时实时显示";
			// 
			// CaptureMulChanCapSub
			// 
			this.CaptureMulChanCapSub.Name = "CaptureMulChanCapSub";
			this.CaptureMulChanCapSub.Size = new System.Drawing.Size(216, 22);
			this.CaptureMulChanCapSub.Text = "&R 多通道分时分区实时显";
			// 
			// ToolStripMenuItem22
			// 
			this.ToolStripMenuItem22.Name = "ToolStripMenuItem22";
			this.ToolStripMenuItem22.Size = new System.Drawing.Size(213, 6);
			// 
			// CaptureAsyncMulCap
			// 
			this.CaptureAsyncMulCap.Name = "CaptureAsyncMulCap";
			this.CaptureAsyncMulCap.Size = new System.Drawing.Size(216, 22);
			this.CaptureAsyncMulCap.Text = "&A 多卡采集分时送显";
			// 
			// CaptureSyncMulCap
			// 
			this.CaptureSyncMulCap.Name = "CaptureSyncMulCap";
			this.CaptureSyncMulCap.Size = new System.Drawing.Size(216, 22);
			this.CaptureSyncMulCap.Text = "&S 多卡分区实时显示";
			// 
			// ToolStripMenuItem23
			// 
			this.ToolStripMenuItem23.Name = "ToolStripMenuItem23";
			this.ToolStripMenuItem23.Size = new System.Drawing.Size(213, 6);
			// 
			// CaptureAudio
			// 
			this.CaptureAudio.Name = "CaptureAudio";
			this.CaptureAudio.Size = new System.Drawing.Size(216, 22);
			this.CaptureAudio.Text = "&U 采集音频数据";
			// 
			// ToolStripMenuItem24
			// 
			this.ToolStripMenuItem24.Name = "ToolStripMenuItem24";
			this.ToolStripMenuItem24.Size = new System.Drawing.Size(213, 6);
			// 
			// CaptureMpeg2
			// 
			this.CaptureMpeg2.Name = "CaptureMpeg2";
			this.CaptureMpeg2.Size = new System.Drawing.Size(216, 22);
			this.CaptureMpeg2.Text = "&G 采集压缩图象";
			// 
			// Playback
			// 
			this.Playback.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.PlaybackDispFromBuffer,
            this.PlaybackLoopFromBuffer,
            this.PlaybackInterFromBuffer,
            this.ToolStripMenuItem25,
            this.PlaybackDispFromMemory,
            this.PlaybackDispFromFile,
            this.ToolStripMenuItem26,
            this.PlaybackCapToMonitor,
            this.PlaybackDispFromFrame,
            this.ToolStripMenuItem27,
            this.PlaybackNormalLut,
            this.PlaybackInverseLut,
            this.PlaybackAbsoluteLut,
            this.PlaybackAbsoluteDsa});
			this.Playback.Name = "Playback";
			this.Playback.Size = new System.Drawing.Size(53, 21);
			this.Playback.Text = "&D回显";
			// 
			// PlaybackDispFromBuffer
			// 
			this.PlaybackDispFromBuffer.Name = "PlaybackDispFromBuffer";
			this.PlaybackDispFromBuffer.Size = new System.Drawing.Size(215, 22);
			this.PlaybackDispFromBuffer.Text = "&B 序列回显缓存";
			this.PlaybackDispFromBuffer.Click += new System.EventHandler(this.PlaybackDispFromBuffer_Click);
			// 
			// PlaybackLoopFromBuffer
			// 
			this.PlaybackLoopFromBuffer.Name = "PlaybackLoopFromBuffer";
			this.PlaybackLoopFromBuffer.Size = new System.Drawing.Size(215, 22);
			this.PlaybackLoopFromBuffer.Text = "&L (循环)序列回显缓存";
			// 
			// PlaybackInterFromBuffer
			// 
			this.PlaybackInterFromBuffer.Name = "PlaybackInterFromBuffer";
			this.PlaybackInterFromBuffer.Size = new System.Drawing.Size(215, 22);
			this.PlaybackInterFromBuffer.Text = "&T (循环)中断控制回显缓存";
			// 
			// ToolStripMenuItem25
			// 
			this.ToolStripMenuItem25.Name = "ToolStripMenuItem25";
			this.ToolStripMenuItem25.Size = new System.Drawing.Size(212, 6);
			// 
			// PlaybackDispFromMemory
			// 
			this.PlaybackDispFromMemory.Name = "PlaybackDispFromMemory";
			this.PlaybackDispFromMemory.Size = new System.Drawing.Size(215, 22);
			this.PlaybackDispFromMemory.Text = "&M (循环)序列回显内存";
			// 
			// PlaybackDispFromFile
			// 
			this.PlaybackDispFromFile.Name = "PlaybackDispFromFile";
			this.PlaybackDispFromFile.Size = new System.Drawing.Size(215, 22);
			this.PlaybackDispFromFile.Text = "&F (循环)序列回显文件";
			// 
			// ToolStripMenuItem26
			// 
			this.ToolStripMenuItem26.Name = "ToolStripMenuItem26";
			this.ToolStripMenuItem26.Size = new System.Drawing.Size(212, 6);
			// 
			// PlaybackCapToMonitor
			// 
			this.PlaybackCapToMonitor.Name = "PlaybackCapToMonitor";
			this.PlaybackCapToMonitor.Size = new System.Drawing.Size(215, 22);
			this.PlaybackCapToMonitor.Text = "&V 显示视频输入";
			this.PlaybackCapToMonitor.Click += new System.EventHandler(this.PlaybackCapToMonitor_Click);
			// 
			// PlaybackDispFromFrame
			// 
			this.PlaybackDispFromFrame.Name = "PlaybackDispFromFrame";
			this.PlaybackDispFromFrame.Size = new System.Drawing.Size(215, 22);
			this.PlaybackDispFromFrame.Text = "&R 连续回显帧存";
			this.PlaybackDispFromFrame.Click += new System.EventHandler(this.PlaybackDispFromFrame_Click);
			// 
			// ToolStripMenuItem27
			// 
			this.ToolStripMenuItem27.Name = "ToolStripMenuItem27";
			this.ToolStripMenuItem27.Size = new System.Drawing.Size(212, 6);
			// 
			// PlaybackNormalLut
			// 
			this.PlaybackNormalLut.Name = "PlaybackNormalLut";
			this.PlaybackNormalLut.Size = new System.Drawing.Size(215, 22);
			this.PlaybackNormalLut.Text = "&N 正向输出显示";
			this.PlaybackNormalLut.Click += new System.EventHandler(this.PlaybackNormalLut_Click);
			// 
			// PlaybackInverseLut
			// 
			this.PlaybackInverseLut.Name = "PlaybackInverseLut";
			this.PlaybackInverseLut.Size = new System.Drawing.Size(215, 22);
			this.PlaybackInverseLut.Text = "&I 反向输出显示";
			this.PlaybackInverseLut.Click += new System.EventHandler(this.PlaybackInverseLut_Click);
			// 
			// PlaybackAbsoluteLut
			// 
			this.PlaybackAbsoluteLut.Name = "PlaybackAbsoluteLut";
			this.PlaybackAbsoluteLut.Size = new System.Drawing.Size(215, 22);
			this.PlaybackAbsoluteLut.Text = "&A 绝对值输出显示";
			this.PlaybackAbsoluteLut.Click += new System.EventHandler(this.PlaybackAbsoluteLut_Click);
			// 
			// PlaybackAbsoluteDsa
			// 
			this.PlaybackAbsoluteDsa.Name = "PlaybackAbsoluteDsa";
			this.PlaybackAbsoluteDsa.Size = new System.Drawing.Size(215, 22);
			this.PlaybackAbsoluteDsa.Text = "&A 绝对值DSA显示";
			this.PlaybackAbsoluteDsa.Click += new System.EventHandler(this.PlaybackAbsoluteDsa_Click);
			// 
			// Freeze
			// 
			this.Freeze.Enabled = false;
			this.Freeze.Name = "Freeze";
			this.Freeze.Size = new System.Drawing.Size(51, 21);
			this.Freeze.Text = "&P停止";
			this.Freeze.Click += new System.EventHandler(this.Freeze_Click);
			// 
			// Active
			// 
			this.Active.Name = "Active";
			this.Active.Size = new System.Drawing.Size(64, 21);
			this.Active.Text = "&A实时显";
			// 
			// SingleCap
			// 
			this.SingleCap.Name = "SingleCap";
			this.SingleCap.Size = new System.Drawing.Size(63, 21);
			this.SingleCap.Text = "&S单帧采";
			this.SingleCap.Click += new System.EventHandler(this.SingleCap_Click);
			// 
			// MenuHelp
			// 
			this.MenuHelp.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.HelpTestVGACard,
            this.HelpTestDrawWnd,
            this.HelpTestMainWnd,
            this.ToolStripMenuItem28,
            this.HelpDisableActive,
            this.HelpDisableSyncVert,
            this.ToolStripMenuItem29,
            this.HelpSetAllocBuf,
            this.HelpLockBufSize,
            this.HelpRegDevDriver,
            this.ToolStripMenuItem30,
            this.HelpDemoHelp,
            this.ToolStripMenuItem31,
            this.HelpSignalInfo,
            this.HelpExtTrigger,
            this.HelpAbout});
			this.MenuHelp.Name = "MenuHelp";
			this.MenuHelp.Size = new System.Drawing.Size(53, 21);
			this.MenuHelp.Text = "&H帮助";
			// 
			// HelpTestVGACard
			// 
			this.HelpTestVGACard.Name = "HelpTestVGACard";
			this.HelpTestVGACard.Size = new System.Drawing.Size(193, 22);
			this.HelpTestVGACard.Text = "&V -测试经缓存写显卡";
			// 
			// HelpTestDrawWnd
			// 
			this.HelpTestDrawWnd.Name = "HelpTestDrawWnd";
			this.HelpTestDrawWnd.Size = new System.Drawing.Size(193, 22);
			this.HelpTestDrawWnd.Text = "&W -测试经缓存写窗口";
			// 
			// HelpTestMainWnd
			// 
			this.HelpTestMainWnd.Name = "HelpTestMainWnd";
			this.HelpTestMainWnd.Size = new System.Drawing.Size(193, 22);
			this.HelpTestMainWnd.Text = "&W -测试主控写窗口";
			// 
			// ToolStripMenuItem28
			// 
			this.ToolStripMenuItem28.Name = "ToolStripMenuItem28";
			this.ToolStripMenuItem28.Size = new System.Drawing.Size(190, 6);
			// 
			// HelpDisableActive
			// 
			this.HelpDisableActive.Name = "HelpDisableActive";
			this.HelpDisableActive.Size = new System.Drawing.Size(193, 22);
			this.HelpDisableActive.Text = "&D 禁直通实时显示";
			// 
			// HelpDisableSyncVert
			// 
			this.HelpDisableSyncVert.Name = "HelpDisableSyncVert";
			this.HelpDisableSyncVert.Size = new System.Drawing.Size(193, 22);
			this.HelpDisableSyncVert.Text = "&S 禁显示同步";
			// 
			// ToolStripMenuItem29
			// 
			this.ToolStripMenuItem29.Name = "ToolStripMenuItem29";
			this.ToolStripMenuItem29.Size = new System.Drawing.Size(190, 6);
			// 
			// HelpSetAllocBuf
			// 
			this.HelpSetAllocBuf.Name = "HelpSetAllocBuf";
			this.HelpSetAllocBuf.Size = new System.Drawing.Size(193, 22);
			this.HelpSetAllocBuf.Text = "&A 分配缓存";
			// 
			// HelpLockBufSize
			// 
			this.HelpLockBufSize.Name = "HelpLockBufSize";
			this.HelpLockBufSize.Size = new System.Drawing.Size(193, 22);
			this.HelpLockBufSize.Text = "&L 锁定缓存";
			// 
			// HelpRegDevDriver
			// 
			this.HelpRegDevDriver.Name = "HelpRegDevDriver";
			this.HelpRegDevDriver.Size = new System.Drawing.Size(193, 22);
			this.HelpRegDevDriver.Text = "&R 安装设备驱动";
			// 
			// ToolStripMenuItem30
			// 
			this.ToolStripMenuItem30.Name = "ToolStripMenuItem30";
			this.ToolStripMenuItem30.Size = new System.Drawing.Size(190, 6);
			// 
			// HelpDemoHelp
			// 
			this.HelpDemoHelp.Name = "HelpDemoHelp";
			this.HelpDemoHelp.ShortcutKeys = System.Windows.Forms.Keys.F1;
			this.HelpDemoHelp.Size = new System.Drawing.Size(193, 22);
			this.HelpDemoHelp.Text = "&H 使用帮助...";
			// 
			// ToolStripMenuItem31
			// 
			this.ToolStripMenuItem31.Name = "ToolStripMenuItem31";
			this.ToolStripMenuItem31.Size = new System.Drawing.Size(190, 6);
			// 
			// HelpSignalInfo
			// 
			this.HelpSignalInfo.Name = "HelpSignalInfo";
			this.HelpSignalInfo.ShortcutKeys = System.Windows.Forms.Keys.F2;
			this.HelpSignalInfo.Size = new System.Drawing.Size(193, 22);
			this.HelpSignalInfo.Text = "&S 信号源信息...";
			this.HelpSignalInfo.Click += new System.EventHandler(this.HelpSignalInfo_Click);
			// 
			// HelpExtTrigger
			// 
			this.HelpExtTrigger.Name = "HelpExtTrigger";
			this.HelpExtTrigger.Size = new System.Drawing.Size(193, 22);
			this.HelpExtTrigger.Text = "&T 测试外触发";
			// 
			// HelpAbout
			// 
			this.HelpAbout.Name = "HelpAbout";
			this.HelpAbout.ShortcutKeys = System.Windows.Forms.Keys.F5;
			this.HelpAbout.Size = new System.Drawing.Size(193, 22);
			this.HelpAbout.Text = "&G 系统信息...";
			this.HelpAbout.Click += new System.EventHandler(this.HelpAbout_Click);
			// 
			// OKModel
			// 
			this.OKModel.Enabled = false;
			this.OKModel.Name = "OKModel";
			this.OKModel.Size = new System.Drawing.Size(85, 21);
			this.OKModel.Text = "OK_MC10A";
			// 
			// main
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(575, 292);
			this.Controls.Add(this.MainMenuStrip);
			this.Name = "main";
			this.Text = "OK图象设备演示/测试程序";
			this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
			this.Load += new System.EventHandler(this.main_Load);
			this.Paint += new System.Windows.Forms.PaintEventHandler(this.main_Paint);
			this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.main_FormClosed);
			this.MainMenuStrip.ResumeLayout(false);
			this.MainMenuStrip.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
	}

}
