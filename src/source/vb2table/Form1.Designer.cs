using iTunesLib;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using Microsoft.VisualBasic.FileIO;
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Management;
using System.Runtime.CompilerServices;
using System.Text;
using System.Windows.Forms;
using プレコピPSP.My;
using プレコピPSP.My.Resources;
using zlib;
using FileSystem = Microsoft.VisualBasic.FileIO.FileSystem;

namespace プレコピPSP
{
	[DesignerGenerated]
	public class Form1 : Form
	{
		internal virtual PictureBox PictureBox5
		{
			get
			{
				return this._PictureBox5;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				this._PictureBox5 = value;
			}
		}

		public Form1()
		{
			base.Load += this.Form1_Load;
			base.FormClosing += this.Form1_FormClosing;
			this.iTunesApp = new iTunesLib.iTunesAppClass();
			this.viewplaylists = this.iTunesApp.LibrarySource.Playlists;
			this.count = this.viewplaylists.Count;
			this.totalCount = this.count;
			this.pspSavePath = "";
			this.pspDriveLetter = new List<string>();
			this.pspCount = -1;
			this.m3uList = "";
			this.panelSwitch = 1;
			this.currentPath = MySettingsProperty.Settings.PcThemeFolder;
			this.currentPath_bak = this.currentPath;
			this.themePreviewPath = MySettingsProperty.Settings.PreviewFolderPath;
			this.themePreviewPath_bak = this.themePreviewPath;
			this.selectedItemIndex1 = 0;
			this.selectedItemIndex2 = 0;
			this.selectedItemIndex3 = 0;
			this.IsGim2Png = false;
			this.IsZlibNet = false;
			this.Monitor = null;
			this.InitializeComponent();
		}

		[DebuggerNonUserCode]
		protected override void Dispose(bool disposing)
		{
			try
			{
				if (disposing && this.components != null)
				{
					this.components.Dispose();
				}
			}
			finally
			{
				base.Dispose(disposing);
			}
		}

		[DebuggerStepThrough]
		private void InitializeComponent()
		{
			this.components = new Container();
			ComponentResourceManager resources = new ComponentResourceManager(typeof(Form1));
			this.psp_path_button = new ComboBox();
			this.Button1 = new Button();
			this.Button2 = new Button();
			this.GroupBox1 = new GroupBox();
			this.ListView4 = new ListView();
			this.ColumnHeader4 = new ColumnHeader();
			this.ImageList1 = new ImageList(this.components);
			this.Button10 = new Button();
			this.Label5 = new Label();
			this.Button7 = new Button();
			this.ListView3 = new ListView();
			this.ColumnHeader3 = new ColumnHeader();
			this.Label_tracks = new Label();
			this.Label3 = new Label();
			this.ListBox_tracks = new ListBox();
			this.Label10 = new Label();
			this.PictureBox3 = new PictureBox();
			this.GroupBox2 = new GroupBox();
			this.Label9 = new Label();
			this.Button3 = new Button();
			this.Label1 = new Label();
			this.Button6 = new Button();
			this.currentPath_label = new Label();
			this.Button5 = new Button();
			this.Button4 = new Button();
			this.PictureBox1 = new PictureBox();
			this.ListView2 = new ListView();
			this.ColumnHeader1 = new ColumnHeader();
			this.ListView1 = new ListView();
			this.ColumnHeader2 = new ColumnHeader();
			this.Label2 = new Label();
			this.Label4 = new Label();
			this.PictureBox4 = new PictureBox();
			this.FolderBrowserDialog1 = new FolderBrowserDialog();
			this.Button8 = new Button();
			this.Button9 = new Button();
			this.ProgressBar1 = new ProgressBar();
			this.Button_copy = new Button();
			this.PictureBox2 = new PictureBox();
			this.Label_status = new Label();
			this.BackgroundWorker1 = new BackgroundWorker();
			this.Label8 = new Label();
			this.PictureBox5 = new PictureBox();
			this.GroupBox1.SuspendLayout();
			((ISupportInitialize)this.PictureBox3).BeginInit();
			this.GroupBox2.SuspendLayout();
			((ISupportInitialize)this.PictureBox1).BeginInit();
			((ISupportInitialize)this.PictureBox4).BeginInit();
			((ISupportInitialize)this.PictureBox2).BeginInit();
			((ISupportInitialize)this.PictureBox5).BeginInit();
			base.SuspendLayout();
			this.psp_path_button.DropDownStyle = ComboBoxStyle.DropDownList;
			this.psp_path_button.FormattingEnabled = true;
			this.psp_path_button.Location = new Point(86, 389);
			this.psp_path_button.Name = "psp_path_button";
			this.psp_path_button.Size = new Size(212, 20);
			this.psp_path_button.TabIndex = 6;
			this.Button1.AllowDrop = true;
			this.Button1.BackgroundImage = Resources.music3;
			this.Button1.FlatAppearance.BorderColor = Color.FromArgb(0, 0, 192);
			this.Button1.FlatAppearance.MouseDownBackColor = Color.FromArgb(64, 64, 64);
			this.Button1.FlatAppearance.MouseOverBackColor = Color.FromArgb(128, 128, 255);
			this.Button1.Location = new Point(15, 28);
			this.Button1.Name = "Button1";
			this.Button1.Size = new Size(64, 64);
			this.Button1.TabIndex = 8;
			this.Button1.UseVisualStyleBackColor = true;
			this.Button2.AllowDrop = true;
			this.Button2.BackgroundImage = Resources.theme2;
			this.Button2.FlatAppearance.BorderColor = Color.FromArgb(0, 0, 192);
			this.Button2.FlatAppearance.BorderSize = 2;
			this.Button2.FlatAppearance.MouseDownBackColor = Color.FromArgb(64, 64, 64);
			this.Button2.FlatAppearance.MouseOverBackColor = Color.FromArgb(128, 128, 255);
			this.Button2.Location = new Point(15, 98);
			this.Button2.Name = "Button2";
			this.Button2.Size = new Size(64, 64);
			this.Button2.TabIndex = 11;
			this.Button2.UseVisualStyleBackColor = true;
			this.GroupBox1.BackgroundImage = Resources.bgtx2;
			this.GroupBox1.Controls.Add(this.ListView4);
			this.GroupBox1.Controls.Add(this.Button10);
			this.GroupBox1.Controls.Add(this.Label5);
			this.GroupBox1.Controls.Add(this.Button7);
			this.GroupBox1.Controls.Add(this.ListView3);
			this.GroupBox1.Controls.Add(this.Label_tracks);
			this.GroupBox1.Controls.Add(this.Label3);
			this.GroupBox1.Controls.Add(this.ListBox_tracks);
			this.GroupBox1.Controls.Add(this.Label10);
			this.GroupBox1.Controls.Add(this.PictureBox3);
			this.GroupBox1.Location = new Point(86, 12);
			this.GroupBox1.Name = "GroupBox1";
			this.GroupBox1.Size = new Size(445, 358);
			this.GroupBox1.TabIndex = 12;
			this.GroupBox1.TabStop = false;
			this.ListView4.BackColor = Color.FromArgb(230, 220, 250);
			this.ListView4.BackgroundImageTiled = true;
			this.ListView4.BorderStyle = BorderStyle.FixedSingle;
			this.ListView4.Columns.AddRange(new ColumnHeader[]
			{
				this.ColumnHeader4
			});
			this.ListView4.Font = new Font("MS UI Gothic", 10f, FontStyle.Regular, GraphicsUnit.Point, 128);
			this.ListView4.FullRowSelect = true;
			this.ListView4.HeaderStyle = ColumnHeaderStyle.None;
			this.ListView4.Location = new Point(235, 37);
			this.ListView4.Name = "ListView4";
			this.ListView4.Size = new Size(200, 295);
			this.ListView4.SmallImageList = this.ImageList1;
			this.ListView4.TabIndex = 22;
			this.ListView4.UseCompatibleStateImageBehavior = false;
			this.ListView4.View = View.Details;
			this.ColumnHeader4.Width = 180;
			this.ImageList1.ImageStream = (ImageListStreamer)resources.GetObject("ImageList1.ImageStream");
			this.ImageList1.TransparentColor = Color.Transparent;
			this.ImageList1.Images.SetKeyName(0, "folder.png");
			this.ImageList1.Images.SetKeyName(1, "file.png");
			this.Button10.Location = new Point(13, 186);
			this.Button10.Name = "Button10";
			this.Button10.Size = new Size(72, 23);
			this.Button10.TabIndex = 20;
			this.Button10.Text = "削除";
			this.Button10.UseVisualStyleBackColor = true;
			this.Label5.AutoEllipsis = true;
			this.Label5.AutoSize = true;
			this.Label5.BackColor = Color.FromArgb(100, 95, 95);
			this.Label5.BorderStyle = BorderStyle.FixedSingle;
			this.Label5.FlatStyle = FlatStyle.Flat;
			this.Label5.Font = new Font("MS UI Gothic", 9.75f, FontStyle.Regular, GraphicsUnit.Point, 128);
			this.Label5.ForeColor = SystemColors.ButtonHighlight;
			this.Label5.Location = new Point(12, 1);
			this.Label5.Margin = new Padding(0);
			this.Label5.MinimumSize = new Size(152, 18);
			this.Label5.Name = "Label5";
			this.Label5.Padding = new Padding(2);
			this.Label5.Size = new Size(152, 19);
			this.Label5.TabIndex = 19;
			this.Label5.Text = "ミュージック（PSP内)";
			this.Button7.Font = new Font("MS UI Gothic", 11f);
			this.Button7.Location = new Point(312, 329);
			this.Button7.Name = "Button7";
			this.Button7.Size = new Size(123, 23);
			this.Button7.TabIndex = 14;
			this.Button7.Text = "プレイリスト更新";
			this.Button7.UseVisualStyleBackColor = true;
			this.ListView3.AllowDrop = true;
			this.ListView3.BackColor = Color.FromArgb(230, 220, 250);
			this.ListView3.BackgroundImageTiled = true;
			this.ListView3.BorderStyle = BorderStyle.FixedSingle;
			this.ListView3.Columns.AddRange(new ColumnHeader[]
			{
				this.ColumnHeader3
			});
			this.ListView3.Font = new Font("MS UI Gothic", 10f, FontStyle.Regular, GraphicsUnit.Point, 128);
			this.ListView3.FullRowSelect = true;
			this.ListView3.HeaderStyle = ColumnHeaderStyle.None;
			this.ListView3.Location = new Point(12, 20);
			this.ListView3.Name = "ListView3";
			this.ListView3.Size = new Size(200, 165);
			this.ListView3.SmallImageList = this.ImageList1;
			this.ListView3.TabIndex = 18;
			this.ListView3.UseCompatibleStateImageBehavior = false;
			this.ListView3.View = View.Details;
			this.ColumnHeader3.Width = 170;
			this.Label_tracks.AutoEllipsis = true;
			this.Label_tracks.AutoSize = true;
			this.Label_tracks.BackColor = Color.FromArgb(100, 95, 95);
			this.Label_tracks.BorderStyle = BorderStyle.FixedSingle;
			this.Label_tracks.FlatStyle = FlatStyle.Flat;
			this.Label_tracks.Font = new Font("MS UI Gothic", 9.75f, FontStyle.Regular, GraphicsUnit.Point, 128);
			this.Label_tracks.ForeColor = SystemColors.ButtonHighlight;
			this.Label_tracks.Location = new Point(15, 219);
			this.Label_tracks.Margin = new Padding(0);
			this.Label_tracks.MinimumSize = new Size(152, 18);
			this.Label_tracks.Name = "Label_tracks";
			this.Label_tracks.Padding = new Padding(2);
			this.Label_tracks.Size = new Size(152, 19);
			this.Label_tracks.TabIndex = 13;
			this.Label_tracks.Text = "トラック";
			this.Label_tracks.TextAlign = ContentAlignment.TopRight;
			this.Label3.AutoEllipsis = true;
			this.Label3.AutoSize = true;
			this.Label3.BackColor = Color.FromArgb(100, 95, 95);
			this.Label3.BorderStyle = BorderStyle.FixedSingle;
			this.Label3.FlatStyle = FlatStyle.Flat;
			this.Label3.Font = new Font("MS UI Gothic", 9.75f, FontStyle.Regular, GraphicsUnit.Point, 128);
			this.Label3.ForeColor = SystemColors.ButtonHighlight;
			this.Label3.Location = new Point(235, 18);
			this.Label3.Margin = new Padding(0);
			this.Label3.MinimumSize = new Size(152, 18);
			this.Label3.Name = "Label3";
			this.Label3.Padding = new Padding(2);
			this.Label3.Size = new Size(152, 19);
			this.Label3.TabIndex = 10;
			this.Label3.Text = "iTunesプレイリスト";
			this.ListBox_tracks.BackColor = Color.FromArgb(230, 220, 250);
			this.ListBox_tracks.Font = new Font("MS UI Gothic", 10f);
			this.ListBox_tracks.FormattingEnabled = true;
			this.ListBox_tracks.HorizontalScrollbar = true;
			this.ListBox_tracks.Location = new Point(15, 237);
			this.ListBox_tracks.Name = "ListBox_tracks";
			this.ListBox_tracks.SelectionMode = SelectionMode.None;
			this.ListBox_tracks.Size = new Size(214, 108);
			this.ListBox_tracks.TabIndex = 1;
			this.Label10.AutoEllipsis = true;
			this.Label10.AutoSize = true;
			this.Label10.BackColor = Color.FromArgb(100, 95, 95);
			this.Label10.BorderStyle = BorderStyle.FixedSingle;
			this.Label10.FlatStyle = FlatStyle.Flat;
			this.Label10.Font = new Font("MS UI Gothic", 12f, FontStyle.Bold, GraphicsUnit.Point, 128);
			this.Label10.ForeColor = SystemColors.ButtonHighlight;
			this.Label10.Location = new Point(209, 93);
			this.Label10.Margin = new Padding(0);
			this.Label10.MinimumSize = new Size(30, 40);
			this.Label10.Name = "Label10";
			this.Label10.Padding = new Padding(2);
			this.Label10.Size = new Size(32, 40);
			this.Label10.TabIndex = 18;
			this.Label10.Text = "<<";
			this.Label10.TextAlign = ContentAlignment.MiddleCenter;
			this.PictureBox3.BackColor = Color.FromArgb(153, 153, 255);
			this.PictureBox3.Location = new Point(-1, 11);
			this.PictureBox3.Name = "PictureBox3";
			this.PictureBox3.Size = new Size(450, 347);
			this.PictureBox3.TabIndex = 23;
			this.PictureBox3.TabStop = false;
			this.GroupBox2.BackColor = Color.FromArgb(64, 64, 64);
			this.GroupBox2.BackgroundImage = Resources.bgtx2;
			this.GroupBox2.Controls.Add(this.Label9);
			this.GroupBox2.Controls.Add(this.Button3);
			this.GroupBox2.Controls.Add(this.Label1);
			this.GroupBox2.Controls.Add(this.Button6);
			this.GroupBox2.Controls.Add(this.currentPath_label);
			this.GroupBox2.Controls.Add(this.Button5);
			this.GroupBox2.Controls.Add(this.Button4);
			this.GroupBox2.Controls.Add(this.PictureBox1);
			this.GroupBox2.Controls.Add(this.ListView2);
			this.GroupBox2.Controls.Add(this.ListView1);
			this.GroupBox2.Controls.Add(this.Label2);
			this.GroupBox2.Controls.Add(this.Label4);
			this.GroupBox2.Controls.Add(this.PictureBox4);
			this.GroupBox2.Font = new Font("MS UI Gothic", 9.75f, FontStyle.Regular, GraphicsUnit.Point, 128);
			this.GroupBox2.Location = new Point(86, 12);
			this.GroupBox2.Name = "GroupBox2";
			this.GroupBox2.Size = new Size(446, 358);
			this.GroupBox2.TabIndex = 0;
			this.GroupBox2.TabStop = false;
			this.GroupBox2.Visible = false;
			this.Label9.AutoEllipsis = true;
			this.Label9.AutoSize = true;
			this.Label9.BackColor = Color.FromArgb(100, 95, 95);
			this.Label9.BorderStyle = BorderStyle.FixedSingle;
			this.Label9.FlatStyle = FlatStyle.Flat;
			this.Label9.ForeColor = SystemColors.ButtonHighlight;
			this.Label9.Location = new Point(117, 202);
			this.Label9.Margin = new Padding(0);
			this.Label9.MinimumSize = new Size(82, 18);
			this.Label9.Name = "Label9";
			this.Label9.Padding = new Padding(2);
			this.Label9.Size = new Size(82, 19);
			this.Label9.TabIndex = 17;
			this.Label9.Text = "個";
			this.Label9.TextAlign = ContentAlignment.TopRight;
			this.Button3.Location = new Point(216, 322);
			this.Button3.Name = "Button3";
			this.Button3.Size = new Size(75, 23);
			this.Button3.TabIndex = 11;
			this.Button3.Text = "名前変更";
			this.Button3.UseVisualStyleBackColor = true;
			this.Label1.AutoEllipsis = true;
			this.Label1.AutoSize = true;
			this.Label1.BackColor = Color.FromArgb(100, 95, 95);
			this.Label1.BorderStyle = BorderStyle.FixedSingle;
			this.Label1.FlatStyle = FlatStyle.Flat;
			this.Label1.ForeColor = SystemColors.ButtonHighlight;
			this.Label1.Location = new Point(14, 2);
			this.Label1.Margin = new Padding(0);
			this.Label1.MinimumSize = new Size(152, 18);
			this.Label1.Name = "Label1";
			this.Label1.Padding = new Padding(2);
			this.Label1.Size = new Size(152, 19);
			this.Label1.TabIndex = 9;
			this.Label1.Text = "テーマ（PSP内)";
			this.Button6.Location = new Point(313, 318);
			this.Button6.Name = "Button6";
			this.Button6.Size = new Size(109, 30);
			this.Button6.TabIndex = 7;
			this.Button6.Text = "プレビュー作成";
			this.Button6.UseVisualStyleBackColor = true;
			this.currentPath_label.AutoEllipsis = true;
			this.currentPath_label.AutoSize = true;
			this.currentPath_label.BackColor = Color.FromArgb(100, 95, 95);
			this.currentPath_label.BorderStyle = BorderStyle.FixedSingle;
			this.currentPath_label.FlatStyle = FlatStyle.Flat;
			this.currentPath_label.ForeColor = SystemColors.ButtonHighlight;
			this.currentPath_label.Location = new Point(216, 24);
			this.currentPath_label.Margin = new Padding(0);
			this.currentPath_label.MinimumSize = new Size(170, 18);
			this.currentPath_label.Name = "currentPath_label";
			this.currentPath_label.Padding = new Padding(2);
			this.currentPath_label.Size = new Size(170, 19);
			this.currentPath_label.TabIndex = 6;
			this.currentPath_label.Text = "Label1";
			this.Button5.FlatAppearance.BorderSize = 2;
			this.Button5.Location = new Point(14, 205);
			this.Button5.Name = "Button5";
			this.Button5.Size = new Size(75, 23);
			this.Button5.TabIndex = 5;
			this.Button5.Text = "削除";
			this.Button5.UseVisualStyleBackColor = true;
			this.Button4.Location = new Point(390, 21);
			this.Button4.Name = "Button4";
			this.Button4.Size = new Size(39, 23);
			this.Button4.TabIndex = 4;
			this.Button4.Text = "上へ";
			this.Button4.UseVisualStyleBackColor = true;
			this.PictureBox1.BorderStyle = BorderStyle.FixedSingle;
			this.PictureBox1.Image = Resources.bgtx2;
			this.PictureBox1.Location = new Point(14, 258);
			this.PictureBox1.Name = "PictureBox1";
			this.PictureBox1.Size = new Size(160, 90);
			this.PictureBox1.SizeMode = PictureBoxSizeMode.StretchImage;
			this.PictureBox1.TabIndex = 2;
			this.PictureBox1.TabStop = false;
			this.ListView2.AllowDrop = true;
			this.ListView2.BackColor = Color.FromArgb(230, 220, 250);
			this.ListView2.BackgroundImageTiled = true;
			this.ListView2.BorderStyle = BorderStyle.FixedSingle;
			this.ListView2.Columns.AddRange(new ColumnHeader[]
			{
				this.ColumnHeader1
			});
			this.ListView2.FullRowSelect = true;
			this.ListView2.HeaderStyle = ColumnHeaderStyle.None;
			this.ListView2.Location = new Point(14, 21);
			this.ListView2.Name = "ListView2";
			this.ListView2.Size = new Size(185, 181);
			this.ListView2.SmallImageList = this.ImageList1;
			this.ListView2.TabIndex = 1;
			this.ListView2.UseCompatibleStateImageBehavior = false;
			this.ListView2.View = View.Details;
			this.ColumnHeader1.Width = 165;
			this.ListView1.AllowDrop = true;
			this.ListView1.BackColor = Color.FromArgb(230, 220, 250);
			this.ListView1.BackgroundImageTiled = true;
			this.ListView1.BorderStyle = BorderStyle.FixedSingle;
			this.ListView1.Columns.AddRange(new ColumnHeader[]
			{
				this.ColumnHeader2
			});
			this.ListView1.HeaderStyle = ColumnHeaderStyle.None;
			this.ListView1.Location = new Point(216, 43);
			this.ListView1.Name = "ListView1";
			this.ListView1.Size = new Size(213, 269);
			this.ListView1.SmallImageList = this.ImageList1;
			this.ListView1.TabIndex = 0;
			this.ListView1.UseCompatibleStateImageBehavior = false;
			this.ColumnHeader2.Width = 180;
			this.Label2.AutoEllipsis = true;
			this.Label2.AutoSize = true;
			this.Label2.BackColor = Color.FromArgb(100, 95, 95);
			this.Label2.BorderStyle = BorderStyle.FixedSingle;
			this.Label2.FlatStyle = FlatStyle.Flat;
			this.Label2.ForeColor = SystemColors.ButtonHighlight;
			this.Label2.Location = new Point(14, 238);
			this.Label2.Margin = new Padding(0);
			this.Label2.MinimumSize = new Size(130, 20);
			this.Label2.Name = "Label2";
			this.Label2.Padding = new Padding(2);
			this.Label2.Size = new Size(130, 20);
			this.Label2.TabIndex = 10;
			this.Label2.Text = "プレビュー";
			this.Label4.AutoEllipsis = true;
			this.Label4.AutoSize = true;
			this.Label4.BackColor = Color.FromArgb(100, 95, 95);
			this.Label4.BorderStyle = BorderStyle.FixedSingle;
			this.Label4.FlatStyle = FlatStyle.Flat;
			this.Label4.Font = new Font("MS UI Gothic", 12f, FontStyle.Bold, GraphicsUnit.Point, 128);
			this.Label4.ForeColor = SystemColors.ButtonHighlight;
			this.Label4.Location = new Point(193, 98);
			this.Label4.Margin = new Padding(0);
			this.Label4.MinimumSize = new Size(30, 40);
			this.Label4.Name = "Label4";
			this.Label4.Padding = new Padding(2);
			this.Label4.Size = new Size(32, 40);
			this.Label4.TabIndex = 18;
			this.Label4.Text = "<<";
			this.Label4.TextAlign = ContentAlignment.MiddleCenter;
			this.PictureBox4.BackColor = Color.FromArgb(153, 153, 255);
			this.PictureBox4.Location = new Point(-1, 11);
			this.PictureBox4.Name = "PictureBox4";
			this.PictureBox4.Size = new Size(446, 352);
			this.PictureBox4.TabIndex = 18;
			this.PictureBox4.TabStop = false;
			this.Button8.AllowDrop = true;
			this.Button8.BackgroundImage = Resources.photo2;
			this.Button8.FlatAppearance.BorderColor = Color.FromArgb(0, 0, 192);
			this.Button8.FlatAppearance.BorderSize = 2;
			this.Button8.FlatAppearance.MouseDownBackColor = Color.FromArgb(64, 64, 64);
			this.Button8.FlatAppearance.MouseOverBackColor = Color.FromArgb(128, 128, 255);
			this.Button8.Location = new Point(15, 169);
			this.Button8.Name = "Button8";
			this.Button8.Size = new Size(64, 64);
			this.Button8.TabIndex = 13;
			this.Button8.UseVisualStyleBackColor = true;
			this.Button9.AllowDrop = true;
			this.Button9.BackgroundImage = Resources.video3;
			this.Button9.FlatAppearance.BorderColor = Color.FromArgb(0, 0, 192);
			this.Button9.FlatAppearance.BorderSize = 2;
			this.Button9.FlatAppearance.MouseDownBackColor = Color.FromArgb(64, 64, 64);
			this.Button9.FlatAppearance.MouseOverBackColor = Color.FromArgb(128, 128, 255);
			this.Button9.Location = new Point(15, 239);
			this.Button9.Name = "Button9";
			this.Button9.Size = new Size(64, 64);
			this.Button9.TabIndex = 14;
			this.Button9.UseVisualStyleBackColor = true;
			this.ProgressBar1.Location = new Point(86, 419);
			this.ProgressBar1.Name = "ProgressBar1";
			this.ProgressBar1.Size = new Size(445, 23);
			this.ProgressBar1.TabIndex = 15;
			this.Button_copy.Location = new Point(415, 381);
			this.Button_copy.Name = "Button_copy";
			this.Button_copy.Size = new Size(116, 34);
			this.Button_copy.TabIndex = 16;
			this.Button_copy.Text = "PSPへコピー";
			this.Button_copy.UseVisualStyleBackColor = true;
			this.PictureBox2.Location = new Point(304, 381);
			this.PictureBox2.Name = "PictureBox2";
			this.PictureBox2.Size = new Size(70, 34);
			this.PictureBox2.TabIndex = 17;
			this.PictureBox2.TabStop = false;
			this.Label_status.AutoEllipsis = true;
			this.Label_status.AutoSize = true;
			this.Label_status.BackColor = Color.FromArgb(100, 95, 95);
			this.Label_status.BorderStyle = BorderStyle.FixedSingle;
			this.Label_status.FlatStyle = FlatStyle.Flat;
			this.Label_status.Font = new Font("MS UI Gothic", 9.75f, FontStyle.Regular, GraphicsUnit.Point, 128);
			this.Label_status.ForeColor = SystemColors.ButtonHighlight;
			this.Label_status.Location = new Point(171, 442);
			this.Label_status.Margin = new Padding(0);
			this.Label_status.MinimumSize = new Size(360, 18);
			this.Label_status.Name = "Label_status";
			this.Label_status.Padding = new Padding(2);
			this.Label_status.Size = new Size(360, 19);
			this.Label_status.TabIndex = 16;
			this.Label_status.Text = "ステータス";
			this.Label_status.TextAlign = ContentAlignment.TopRight;
			this.BackgroundWorker1.WorkerReportsProgress = true;
			this.BackgroundWorker1.WorkerSupportsCancellation = true;
			this.Label8.AutoEllipsis = true;
			this.Label8.AutoSize = true;
			this.Label8.BackColor = Color.FromArgb(100, 95, 95);
			this.Label8.BorderStyle = BorderStyle.FixedSingle;
			this.Label8.FlatStyle = FlatStyle.Flat;
			this.Label8.Font = new Font("MS UI Gothic", 12f, FontStyle.Bold, GraphicsUnit.Point, 128);
			this.Label8.ForeColor = SystemColors.ButtonHighlight;
			this.Label8.Location = new Point(375, 385);
			this.Label8.Margin = new Padding(0);
			this.Label8.MinimumSize = new Size(40, 26);
			this.Label8.Name = "Label8";
			this.Label8.Padding = new Padding(2);
			this.Label8.Size = new Size(40, 26);
			this.Label8.TabIndex = 17;
			this.Label8.Text = "<<";
			this.Label8.TextAlign = ContentAlignment.MiddleCenter;
			this.PictureBox5.Image = (Image)resources.GetObject("PictureBox5.Image");
			this.PictureBox5.Location = new Point(3, 23);
			this.PictureBox5.Name = "PictureBox5";
			this.PictureBox5.Size = new Size(115, 74);
			this.PictureBox5.SizeMode = PictureBoxSizeMode.StretchImage;
			this.PictureBox5.TabIndex = 18;
			this.PictureBox5.TabStop = false;
			base.AutoScaleDimensions = new SizeF(6f, 12f);
			base.AutoScaleMode = AutoScaleMode.Font;
			this.BackgroundImage = Resources.bgtx2;
			base.ClientSize = new Size(547, 475);
			base.Controls.Add(this.Label_status);
			base.Controls.Add(this.PictureBox2);
			base.Controls.Add(this.Button_copy);
			base.Controls.Add(this.ProgressBar1);
			base.Controls.Add(this.Button9);
			base.Controls.Add(this.Button8);
			base.Controls.Add(this.GroupBox2);
			base.Controls.Add(this.GroupBox1);
			base.Controls.Add(this.Button2);
			base.Controls.Add(this.Button1);
			base.Controls.Add(this.psp_path_button);
			base.Controls.Add(this.Label8);
			base.Controls.Add(this.PictureBox5);
			base.FormBorderStyle = FormBorderStyle.FixedToolWindow;
			base.Name = "Form1";
			this.Text = "プレコピPSP";
			this.GroupBox1.ResumeLayout(false);
			this.GroupBox1.PerformLayout();
			((ISupportInitialize)this.PictureBox3).EndInit();
			this.GroupBox2.ResumeLayout(false);
			this.GroupBox2.PerformLayout();
			((ISupportInitialize)this.PictureBox1).EndInit();
			((ISupportInitialize)this.PictureBox4).EndInit();
			((ISupportInitialize)this.PictureBox2).EndInit();
			((ISupportInitialize)this.PictureBox5).EndInit();
			base.ResumeLayout(false);
			base.PerformLayout();
		}

		internal virtual ComboBox psp_path_button
		{
			get
			{
				return this._psp_path_button;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				EventHandler selectedIndexChanged = new EventHandler(this.psp_path_button_SelectedIndexChanged);
				if (this._psp_path_button != null)
				{
					this._psp_path_button.SelectedIndexChanged -= selectedIndexChanged;
				}
				this._psp_path_button = value;
				if (this._psp_path_button != null)
				{
					this._psp_path_button.SelectedIndexChanged += selectedIndexChanged;
				}
			}
		}

		internal virtual Button Button1
		{
			get
			{
				return this._Button1;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				EventHandler click = new EventHandler(this.Button1_Click);
				if (this._Button1 != null)
				{
					this._Button1.Click -= click;
				}
				this._Button1 = value;
				if (this._Button1 != null)
				{
					this._Button1.Click += click;
				}
			}
		}

		internal virtual Button Button2
		{
			get
			{
				return this._Button2;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				EventHandler click = new EventHandler(this.Button2_Click);
				if (this._Button2 != null)
				{
					this._Button2.Click -= click;
				}
				this._Button2 = value;
				if (this._Button2 != null)
				{
					this._Button2.Click += click;
				}
			}
		}

		internal virtual GroupBox GroupBox1
		{
			get
			{
				return this._GroupBox1;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				this._GroupBox1 = value;
			}
		}

		internal virtual GroupBox GroupBox2
		{
			get
			{
				return this._GroupBox2;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				this._GroupBox2 = value;
			}
		}

		internal virtual Button Button5
		{
			get
			{
				return this._Button5;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				EventHandler click = new EventHandler(this.Button5_Click);
				if (this._Button5 != null)
				{
					this._Button5.Click -= click;
				}
				this._Button5 = value;
				if (this._Button5 != null)
				{
					this._Button5.Click += click;
				}
			}
		}

		internal virtual Button Button4
		{
			get
			{
				return this._Button4;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				EventHandler click = new EventHandler(this.Button4_Click);
				if (this._Button4 != null)
				{
					this._Button4.Click -= click;
				}
				this._Button4 = value;
				if (this._Button4 != null)
				{
					this._Button4.Click += click;
				}
			}
		}

		internal virtual PictureBox PictureBox1
		{
			get
			{
				return this._PictureBox1;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				this._PictureBox1 = value;
			}
		}

		internal virtual ListView ListView2
		{
			get
			{
				return this._ListView2;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				MouseEventHandler mouseDoubleClick = new MouseEventHandler(this.ListView2_MouseDoubleClick);
				EventHandler selectedIndexChanged = new EventHandler(this.ListView2_SelectedIndexChanged);
				if (this._ListView2 != null)
				{
					this._ListView2.MouseDoubleClick -= mouseDoubleClick;
					this._ListView2.SelectedIndexChanged -= selectedIndexChanged;
				}
				this._ListView2 = value;
				if (this._ListView2 != null)
				{
					this._ListView2.MouseDoubleClick += mouseDoubleClick;
					this._ListView2.SelectedIndexChanged += selectedIndexChanged;
				}
			}
		}

		internal virtual ListView ListView1
		{
			get
			{
				return this._ListView1;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				EventHandler selectedIndexChanged = new EventHandler(this.ListView1_SelectedIndexChanged);
				MouseEventHandler mouseDoubleClick = new MouseEventHandler(this.ListView1_MouseDoubleClick);
				if (this._ListView1 != null)
				{
					this._ListView1.SelectedIndexChanged -= selectedIndexChanged;
					this._ListView1.MouseDoubleClick -= mouseDoubleClick;
				}
				this._ListView1 = value;
				if (this._ListView1 != null)
				{
					this._ListView1.SelectedIndexChanged += selectedIndexChanged;
					this._ListView1.MouseDoubleClick += mouseDoubleClick;
				}
			}
		}

		internal virtual ImageList ImageList1
		{
			get
			{
				return this._ImageList1;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				this._ImageList1 = value;
			}
		}

		internal virtual ColumnHeader ColumnHeader1
		{
			get
			{
				return this._ColumnHeader1;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				this._ColumnHeader1 = value;
			}
		}

		internal virtual FolderBrowserDialog FolderBrowserDialog1
		{
			get
			{
				return this._FolderBrowserDialog1;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				this._FolderBrowserDialog1 = value;
			}
		}

		internal virtual Label currentPath_label
		{
			get
			{
				return this._currentPath_label;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				EventHandler click = new EventHandler(this.currentPath_label_Click);
				if (this._currentPath_label != null)
				{
					this._currentPath_label.Click -= click;
				}
				this._currentPath_label = value;
				if (this._currentPath_label != null)
				{
					this._currentPath_label.Click += click;
				}
			}
		}

		internal virtual ColumnHeader ColumnHeader2
		{
			get
			{
				return this._ColumnHeader2;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				this._ColumnHeader2 = value;
			}
		}

		internal virtual Button Button6
		{
			get
			{
				return this._Button6;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				EventHandler click = new EventHandler(this.Button6_Click);
				if (this._Button6 != null)
				{
					this._Button6.Click -= click;
				}
				this._Button6 = value;
				if (this._Button6 != null)
				{
					this._Button6.Click += click;
				}
			}
		}

		internal virtual Label Label1
		{
			get
			{
				return this._Label1;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				EventHandler click = new EventHandler(this.Label1_Click);
				if (this._Label1 != null)
				{
					this._Label1.Click -= click;
				}
				this._Label1 = value;
				if (this._Label1 != null)
				{
					this._Label1.Click += click;
				}
			}
		}

		private Label Label2
		{
			get
			{
				return this._Label2;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				EventHandler click = new EventHandler(this.label2_Click);
				if (this._Label2 != null)
				{
					this._Label2.Click -= click;
				}
				this._Label2 = value;
				if (this._Label2 != null)
				{
					this._Label2.Click += click;
				}
			}
		}

		internal virtual Button Button3
		{
			get
			{
				return this._Button3;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				EventHandler click = new EventHandler(this.button3_Click);
				if (this._Button3 != null)
				{
					this._Button3.Click -= click;
				}
				this._Button3 = value;
				if (this._Button3 != null)
				{
					this._Button3.Click += click;
				}
			}
		}

		internal virtual ListBox ListBox_tracks
		{
			get
			{
				return this._ListBox_tracks;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				this._ListBox_tracks = value;
			}
		}

		internal virtual Label Label3
		{
			get
			{
				return this._Label3;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				this._Label3 = value;
			}
		}

		internal virtual Label Label_tracks
		{
			get
			{
				return this._Label_tracks;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				this._Label_tracks = value;
			}
		}

		internal virtual Button Button7
		{
			get
			{
				return this._Button7;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				EventHandler click = new EventHandler(this.Button7_Click);
				if (this._Button7 != null)
				{
					this._Button7.Click -= click;
				}
				this._Button7 = value;
				if (this._Button7 != null)
				{
					this._Button7.Click += click;
				}
			}
		}

		internal virtual Button Button8
		{
			get
			{
				return this._Button8;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				EventHandler click = new EventHandler(this.Button8_Click);
				if (this._Button8 != null)
				{
					this._Button8.Click -= click;
				}
				this._Button8 = value;
				if (this._Button8 != null)
				{
					this._Button8.Click += click;
				}
			}
		}

		internal virtual Button Button9
		{
			get
			{
				return this._Button9;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				EventHandler click = new EventHandler(this.Button9_Click);
				if (this._Button9 != null)
				{
					this._Button9.Click -= click;
				}
				this._Button9 = value;
				if (this._Button9 != null)
				{
					this._Button9.Click += click;
				}
			}
		}

		internal virtual ProgressBar ProgressBar1
		{
			get
			{
				return this._ProgressBar1;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				this._ProgressBar1 = value;
			}
		}

		internal virtual Button Button_copy
		{
			get
			{
				return this._Button_copy;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				EventHandler click = new EventHandler(this.Button_copy_Click);
				if (this._Button_copy != null)
				{
					this._Button_copy.Click -= click;
				}
				this._Button_copy = value;
				if (this._Button_copy != null)
				{
					this._Button_copy.Click += click;
				}
			}
		}

		internal virtual PictureBox PictureBox2
		{
			get
			{
				return this._PictureBox2;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				this._PictureBox2 = value;
			}
		}

		internal virtual Label Label_status
		{
			get
			{
				return this._Label_status;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				this._Label_status = value;
			}
		}

		internal virtual BackgroundWorker BackgroundWorker1
		{
			get
			{
				return this._BackgroundWorker1;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				ProgressChangedEventHandler progressChanged = new ProgressChangedEventHandler(this.BackgroundWorker1_ProgressChanged);
				RunWorkerCompletedEventHandler runWorkerCompleted = new RunWorkerCompletedEventHandler(this.BackgroundWorker1_RunWorkerCompleted);
				DoWorkEventHandler doWork = new DoWorkEventHandler(this.BackgroundWorker1_DoWork);
				if (this._BackgroundWorker1 != null)
				{
					this._BackgroundWorker1.ProgressChanged -= progressChanged;
					this._BackgroundWorker1.RunWorkerCompleted -= runWorkerCompleted;
					this._BackgroundWorker1.DoWork -= doWork;
				}
				this._BackgroundWorker1 = value;
				if (this._BackgroundWorker1 != null)
				{
					this._BackgroundWorker1.ProgressChanged += progressChanged;
					this._BackgroundWorker1.RunWorkerCompleted += runWorkerCompleted;
					this._BackgroundWorker1.DoWork += doWork;
				}
			}
		}

		internal virtual Label Label8
		{
			get
			{
				return this._Label8;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				this._Label8 = value;
			}
		}

		internal virtual Label Label9
		{
			get
			{
				return this._Label9;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				this._Label9 = value;
			}
		}

		internal virtual Label Label5
		{
			get
			{
				return this._Label5;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				this._Label5 = value;
			}
		}

		internal virtual ListView ListView3
		{
			get
			{
				return this._ListView3;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				EventHandler selectedIndexChanged = new EventHandler(this.ListView3_SelectedIndexChanged);
				if (this._ListView3 != null)
				{
					this._ListView3.SelectedIndexChanged -= selectedIndexChanged;
				}
				this._ListView3 = value;
				if (this._ListView3 != null)
				{
					this._ListView3.SelectedIndexChanged += selectedIndexChanged;
				}
			}
		}

		internal virtual ColumnHeader ColumnHeader3
		{
			get
			{
				return this._ColumnHeader3;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				this._ColumnHeader3 = value;
			}
		}

		internal virtual Button Button10
		{
			get
			{
				return this._Button10;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				EventHandler click = new EventHandler(this.Button10_Click);
				if (this._Button10 != null)
				{
					this._Button10.Click -= click;
				}
				this._Button10 = value;
				if (this._Button10 != null)
				{
					this._Button10.Click += click;
				}
			}
		}

		internal virtual Label Label10
		{
			get
			{
				return this._Label10;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				this._Label10 = value;
			}
		}

		internal virtual ListView ListView4
		{
			get
			{
				return this._ListView4;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				EventHandler selectedIndexChanged = new EventHandler(this.ListView4_SelectedIndexChanged);
				if (this._ListView4 != null)
				{
					this._ListView4.SelectedIndexChanged -= selectedIndexChanged;
				}
				this._ListView4 = value;
				if (this._ListView4 != null)
				{
					this._ListView4.SelectedIndexChanged += selectedIndexChanged;
				}
			}
		}

		internal virtual ColumnHeader ColumnHeader4
		{
			get
			{
				return this._ColumnHeader4;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				this._ColumnHeader4 = value;
			}
		}

		internal virtual PictureBox PictureBox3
		{
			get
			{
				return this._PictureBox3;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				this._PictureBox3 = value;
			}
		}

		internal virtual PictureBox PictureBox4
		{
			get
			{
				return this._PictureBox4;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				this._PictureBox4 = value;
			}
		}

		internal virtual Label Label4
		{
			get
			{
				return this._Label4;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				this._Label4 = value;
			}
		}

		private void Form1_Load(object sender, EventArgs e)
		{
			EventQuery Query = new EventQuery("Select * From __InstanceOperationEvent Within 5 Where TargetInstance isa 'Win32_LogicalDisk'");
			ToolTip tooltip = new ToolTip();
			tooltip.SetToolTip(this.currentPath_label, "クリックするとダイアログを開いてフォルダを選べます");
			tooltip.SetToolTip(this.Label2, "クリックするとプレビュー保存フォルダを変更できます");
			tooltip.SetToolTip(this.Button4, "一つ上のフォルダに移動します");
			tooltip.SetToolTip(this.Button1, "iTunesプレイリストからPSPにコピー");
			tooltip.SetToolTip(this.Button2, "PSPテーマの管理");
			tooltip.SetToolTip(this.Button8, "ピクチャ(エクスプローラ)");
			tooltip.SetToolTip(this.Button9, "ビデオ(エクスプローラ)");
			tooltip.SetToolTip(this.Button3, "PSPとPCでテーマの名前を変更します");
			tooltip.SetToolTip(this.Button6, "テーマのプレビューを作成します(PNG)");
			tooltip.SetToolTip(this.Button_copy, "コピーを開始します");
			tooltip.SetToolTip(this.Button5, "PSP内のテーマを削除します");
			this.Button1.DragEnter += this.Button1_DragEnter;
			this.Button1.DragDrop += this.Button1_DragDrop;
			this.Button2.DragEnter += this.Button2_DragEnter;
			this.Button2.DragDrop += this.Button2_DragDrop;
			this.Button8.DragEnter += this.Button8_DragEnter;
			this.Button8.DragDrop += this.Button8_DragDrop;
			this.Button9.DragEnter += this.Button9_DragEnter;
			this.Button9.DragDrop += this.Button9_DragDrop;
			this.ListView1.DragEnter += this.ListView1_DragEnter;
			this.ListView1.DragDrop += this.ListView1_DragDrop;
			this.ListView2.DragEnter += this.Button2_DragEnter;
			this.ListView2.DragDrop += this.Button2_DragDrop;
			this.ListView3.DragEnter += this.Button1_DragEnter;
			this.ListView3.DragDrop += this.Button1_DragDrop;
			this.PictureBox5.Location = new Point(3, 23);
			this.reload_drive();
			if (Operators.CompareString(this.themePreviewPath, "first", false) == 0)
			{
				this.change_previewPath(Directory.GetCurrentDirectory() + Path.DirectorySeparatorChar + "preview_data");
			}
			if (Operators.CompareString(this.currentPath, "first", false) == 0)
			{
				this.change_CurrentPath(Directory.GetCurrentDirectory());
			}
			if (File.Exists(Directory.GetCurrentDirectory() + Path.DirectorySeparatorChar + "GIM2PNG.EXE"))
			{
				this.IsGim2Png = true;
				this.Button6.Enabled = true;
			}
			else
			{
				this.Button6.Enabled = false;
			}
			this.PictureBox2.Image = Resources.psp_no;
			this.Monitor = new ManagementEventWatcher(Query);
			this.Monitor.EventArrived += this.Monitor_EventArrived;
			this.Monitor.Start();
			this.reload_drive();
			this.add_pspPath();
			this.add_playlist_psp();
			this.add_playlist();
			this.add_listView(this.currentPath);
		}

		private string get_psp_dir()
		{
			string tmpStr = this.psp_path_button.SelectedItem.ToString();
			string result;
			if (Operators.CompareString(tmpStr, "", false) != 0 & this.pspCount > 0)
			{
				result = tmpStr;
			}
			else
			{
				result = null;
			}
			return result;
		}

		private void add_theme()
		{
			if (this.pspCount > 0)
			{
				this.ListView2.BeginUpdate();
				this.ListView2.Items.Clear();
				string tmp_psp_path = this.get_psp_dir();
				if (Operators.CompareString(tmp_psp_path, null, false) != 0 && Directory.Exists(tmp_psp_path + Path.DirectorySeparatorChar + "PSP" + Path.DirectorySeparatorChar + "THEME"))
				{
					string[] files = Directory.GetFiles(tmp_psp_path + Path.DirectorySeparatorChar + "PSP" + Path.DirectorySeparatorChar + "THEME");
					foreach (string file in files)
					{
						if (Operators.CompareString(Path.GetExtension(file), ".ptf", false) == 0 | Operators.CompareString(Path.GetExtension(file), ".PTF", false) == 0)
						{
							this.ListView2.Items.Add(Path.GetFileNameWithoutExtension(file), 1);
						}
					}
				}
				this.ListView2.EndUpdate();
				this.ListView2.Refresh();
			}
			else
			{
				this.ListView2.Items.Clear();
			}
			this.Label9.Text = this.ListView2.Items.Count.ToString() + "個";
		}

		public void Monitor_EventArrived(object sender, EventArrivedEventArgs e)
		{
			base.Invoke(new Form1.MyDelegate(this.reload_drive));
		}

		public void reload_drive()
		{
			int pspCount_prev = this.pspCount;
			this.UsbCheck();
			if (this.pspCount != pspCount_prev)
			{
				this.add_pspPath();
				this.add_theme();
				this.add_playlist_psp();
			}
		}

		public void UsbCheck()
		{
			string strComputer = ".";
			this.pspDriveLetter.Clear();
			this.pspCount = 0;
			object objWMIService = Interaction.GetObject("winmgmts:{impersonationLevel=impersonate}!\\\\" + strComputer + "\\root\\cimv2", null);
			string diskDrive = "select * from Win32_DiskDrive ";
			object objDiskDrives = NewLateBinding.LateGet(objWMIService, null, "ExecQuery", new object[]
			{
				diskDrive
			}, null, null, null);
			foreach (object objDiskDrive in ((IEnumerable)objDiskDrives))
			{
				if (Conversions.ToBoolean(NewLateBinding.LateGet(NewLateBinding.LateGet(objDiskDrive, null, "MediaType", new object[0], null, null, null), null, "Contains", new object[]
				{
					"Removable"
				}, null, null, null)))
				{
					if (Conversions.ToBoolean(NewLateBinding.LateGet(NewLateBinding.LateGet(objDiskDrive, null, "Caption", new object[0], null, null, null), null, "Contains", new object[]
					{
						"PSP"
					}, null, null, null)))
					{
						this.pspCount = checked(this.pspCount + 1);
						object colDiskPartitions = NewLateBinding.LateGet(objWMIService, null, "ExecQuery", new object[]
						{
							"select * from Win32_DiskDriveToDiskPartition"
						}, null, null, null);
						foreach (object objDiskPartition in ((IEnumerable)colDiskPartitions))
						{
							string deviceId = Conversions.ToString(Operators.ConcatenateObject(NewLateBinding.LateGet(objDiskDrive, null, "DeviceID", new object[0], null, null, null), ""));
							deviceId = deviceId.Substring(4);
							if (Conversions.ToBoolean(NewLateBinding.LateGet(Operators.ConcatenateObject(NewLateBinding.LateGet(objDiskPartition, null, "Antecedent", new object[0], null, null, null), ""), null, "Contains", new object[]
							{
								deviceId
							}, null, null, null)))
							{
								string[] PartitionDeviceIDPartsArray = Strings.Split(Conversions.ToString(Operators.ConcatenateObject(NewLateBinding.LateGet(objDiskPartition, null, "Dependent", new object[0], null, null, null), "")), "\"", -1, CompareMethod.Binary);
								this.pspDriveLetter.Add(PartitionDeviceIDPartsArray[1]);
							}
						}
					}
				}
			}
			diskDrive = "select * from win32_logicaldisktopartition";
			object colPartitions = NewLateBinding.LateGet(objWMIService, null, "ExecQuery", new object[]
			{
				diskDrive
			}, null, null, null);
			for (int x = 0; x < this.pspCount; x++)
			{
				foreach (object objPartition in ((IEnumerable)colPartitions))
				{
					if (Conversions.ToBoolean(NewLateBinding.LateGet(Operators.ConcatenateObject(NewLateBinding.LateGet(objPartition, null, "Antecedent", new object[0], null, null, null), ""), null, "Contains", new object[]
					{
						this.pspDriveLetter[x]
					}, null, null, null)))
					{
						string[] DiskPartitionArray = Strings.Split(Conversions.ToString(Operators.ConcatenateObject(NewLateBinding.LateGet(objPartition, null, "Dependent", new object[0], null, null, null), "")), "\"", -1, CompareMethod.Binary);
						this.pspDriveLetter[x] = Strings.UCase(DiskPartitionArray[1]);
					}
				}
			}
			objDiskDrives = null;
			objWMIService = null;
			colPartitions = null;
		}

		public void add_pspPath()
		{
			int tmpCount = this.psp_path_button.Items.Count;
			int tmpNum = this.psp_path_button.SelectedIndex;
			this.psp_path_button.Items.Clear();
			this.PictureBox2.Image = null;
			if (this.pspCount > 0)
			{
				foreach (string drvLtr in this.pspDriveLetter)
				{
					this.psp_path_button.Items.Add(drvLtr);
				}
				this.PictureBox2.Image = Resources.psp_ok;
				this.Button_copy.Enabled = true;
			}
			else
			{
				this.psp_path_button.Items.Add("PSPがつながっていません");
				this.Button_copy.Enabled = false;
				this.PictureBox2.Image = Resources.psp_no;
			}
			if (tmpCount == this.pspCount)
			{
				this.psp_path_button.SelectedIndex = tmpNum;
			}
			else
			{
				this.psp_path_button.SelectedIndex = 0;
			}
		}

		public void Button1_DragEnter(object sender, DragEventArgs e)
		{
			if (e.Data.GetDataPresent(DataFormats.FileDrop))
			{
				e.Effect = DragDropEffects.All;
			}
			else
			{
				e.Effect = DragDropEffects.None;
			}
		}

		private void Button1_DragDrop(object sender, DragEventArgs e)
		{
			ArrayList sourceList = new ArrayList();
			Array fileDrop = (Array)e.Data.GetData("FileDrop", false);
			string destPath = "";
			foreach (object o in fileDrop)
			{
				sourceList.Add(o);
			}
			destPath = this.get_psp_dir() + Path.DirectorySeparatorChar + "MUSIC";
			this.drag_copy(destPath, sourceList);
			this.add_playlist_psp();
		}

		public void Button2_DragEnter(object sender, DragEventArgs e)
		{
			if (e.Data.GetDataPresent(DataFormats.FileDrop))
			{
				e.Effect = DragDropEffects.All;
			}
			else
			{
				e.Effect = DragDropEffects.None;
			}
		}

		private void Button2_DragDrop(object sender, DragEventArgs e)
		{
			ArrayList sourceList = new ArrayList();
			sourceList.AddRange((ICollection)e.Data.GetData("FileDrop", false));
			string destPath = this.get_psp_dir() + Path.DirectorySeparatorChar + "PSP" + Path.DirectorySeparatorChar + "THEME";
			this.drag_copy(destPath, sourceList);
		}

		public void Button8_DragEnter(object sender, DragEventArgs e)
		{
			if (e.Data.GetDataPresent(DataFormats.FileDrop))
			{
				e.Effect = DragDropEffects.All;
			}
			else
			{
				e.Effect = DragDropEffects.None;
			}
		}

		private void Button8_DragDrop(object sender, DragEventArgs e)
		{
			ArrayList sourceList = new ArrayList();
			sourceList.AddRange((ICollection)e.Data.GetData("FileDrop", false));
			string destPath = this.get_psp_dir() + Path.DirectorySeparatorChar + "PICTURE";
			this.drag_copy(destPath, sourceList);
		}

		public void Button9_DragEnter(object sender, DragEventArgs e)
		{
			if (e.Data.GetDataPresent(DataFormats.FileDrop))
			{
				e.Effect = DragDropEffects.All;
			}
			else
			{
				e.Effect = DragDropEffects.None;
			}
		}

		private void Button9_DragDrop(object sender, DragEventArgs e)
		{
			ArrayList sourceList = new ArrayList();
			sourceList.AddRange((ICollection)e.Data.GetData("FileDrop", false));
			string destPath = this.get_psp_dir() + Path.DirectorySeparatorChar + "VIDEO";
			this.drag_copy(destPath, sourceList);
		}

		public void ListView1_DragEnter(object sender, DragEventArgs e)
		{
			if (e.Data.GetDataPresent(DataFormats.FileDrop))
			{
				e.Effect = DragDropEffects.All;
			}
			else
			{
				e.Effect = DragDropEffects.None;
			}
		}

		private void ListView1_DragDrop(object sender, DragEventArgs e)
		{
			ArrayList sourceList = new ArrayList();
			sourceList.AddRange((ICollection)e.Data.GetData("FileDrop", false));
			string destPath = this.currentPath;
			this.drag_copy(destPath, sourceList);
			this.add_listView(this.currentPath);
		}

		private void psp_path_button_SelectedIndexChanged(object sender, EventArgs e)
		{
			this.add_playlist_psp();
			this.add_theme();
		}

		private void Form1_FormClosing(object sender, FormClosingEventArgs e)
		{
			this.iTunesApp = null;
			this.viewplaylists = null;
			this.Monitor.Stop();
			this.Monitor.Dispose();
			MySettingsProperty.Settings.PcThemeFolder = this.currentPath;
			MySettingsProperty.Settings.PreviewFolderPath = this.themePreviewPath;
			this.PictureBox1.Image.Dispose();
			this.PictureBox2.Image.Dispose();
		}

		private void panelChange(int page)
		{
			switch (page)
			{
			case 1:
				this.GroupBox1.Visible = true;
				this.GroupBox2.Visible = false;
				this.add_playlist_psp();
				this.PictureBox5.Location = new Point(3, 23);
				break;
			case 2:
				this.GroupBox1.Visible = false;
				this.GroupBox2.Visible = true;
				this.PictureBox5.Location = new Point(3, 93);
				this.add_theme();
				this.add_listView(this.currentPath);
				this.forcusBox = this.ListView1;
				this.ListView1.Select();
				break;
			case 3:
				break;
			case 4:
				break;
			default:
				break;
			}
		}

		private void Button1_Click(object sender, EventArgs e)
		{
			if (this.panelSwitch == 1)
			{
				this.open_exp(this.get_psp_dir() + Path.DirectorySeparatorChar + "MUSIC");
			}
			else
			{
				this.panelSwitch = 1;
				this.panelChange(this.panelSwitch);
			}
		}

		private void Button2_Click(object sender, EventArgs e)
		{
			if (this.panelSwitch == 2)
			{
				this.open_exp(this.get_psp_dir() + Path.DirectorySeparatorChar + "PSP" + Path.DirectorySeparatorChar + "THEME");
			}
			else
			{
				this.panelSwitch = 2;
				this.panelChange(this.panelSwitch);
			}
		}

		private void Button8_Click(object sender, EventArgs e)
		{
			this.open_exp(this.get_psp_dir() + Path.DirectorySeparatorChar + "PICTURE");
		}

		private void Button9_Click(object sender, EventArgs e)
		{
			this.open_exp(this.get_psp_dir() + Path.DirectorySeparatorChar + "VIDEO");
		}

		private void add_listView(string themePath)
		{
			if (themePath.Length > 3)
			{
				this.currentPath_label.Text = "フォルダ:[ " + Path.GetFileName(themePath) + " ]";
			}
			else
			{
				this.currentPath_label.Text = "フォルダ:[ " + themePath + " ]";
			}
			this.ListView1.Items.Clear();
			this.ListView1.View = View.Details;
			this.ListView1.BeginUpdate();
			try
			{
				string[] files = Directory.GetFiles(themePath);
				string[] folders = Directory.GetDirectories(themePath);
				foreach (string item in folders)
				{
					this.ListView1.Items.Add(Path.GetFileName(item), 0);
				}
				foreach (string file in files)
				{
					if (Operators.CompareString(Path.GetExtension(file), ".ptf", false) == 0 | Operators.CompareString(Path.GetExtension(file), ".PTF", false) == 0)
					{
						this.ListView1.Items.Add(Path.GetFileNameWithoutExtension(file), 1);
					}
				}
			}
			catch (Exception e)
			{
				MessageBox.Show("開けないファイル／フォルダです。" + e.Message, "File Error", MessageBoxButtons.OK);
				if (Operators.CompareString(this.currentPath_bak, themePath, false) != 0)
				{
					this.currentPath = this.currentPath_bak;
					this.change_CurrentPath(this.currentPath_bak);
				}
			}
			this.ListView1.EndUpdate();
		}

		private void label2_Click(object sender, EventArgs e)
		{
			this.FolderBrowserDialog1.Description = "テーマプレビューを保存してあるフォルダを選んでください";
			this.FolderBrowserDialog1.SelectedPath = this.themePreviewPath;
			if (this.FolderBrowserDialog1.ShowDialog() != DialogResult.Cancel)
			{
				string preview_folder = this.FolderBrowserDialog1.SelectedPath;
				if (Operators.CompareString(preview_folder, "", false) != 0)
				{
					this.change_previewPath(preview_folder);
				}
				this.FolderBrowserDialog1.Dispose();
			}
		}

		private void change_CurrentPath(string changePath)
		{
			this.currentPath_bak = this.currentPath;
			this.currentPath = changePath;
			switch (this.panelSwitch)
			{
			case 2:
				this.add_listView(this.currentPath);
				break;
			}
		}

		private void change_previewPath(string changePath)
		{
			this.themePreviewPath_bak = this.themePreviewPath;
			this.themePreviewPath = changePath;
		}

		private void Button4_Click(object sender, EventArgs e)
		{
			if (this.currentPath.Length > 3 && Operators.CompareString(Directory.GetParent(this.currentPath).FullName, "", false) != 0)
			{
				this.change_CurrentPath(Directory.GetParent(this.currentPath).FullName);
			}
			this.picture_show("");
		}

		private void ListView1_MouseDoubleClick(object sender, MouseEventArgs e)
		{
			ListView.SelectedListViewItemCollection int_items = this.ListView1.SelectedItems;
			if (int_items.Count >= 1)
			{
				if (int_items[0].ImageIndex == 0)
				{
					if (this.currentPath.EndsWith(Path.DirectorySeparatorChar.ToString()))
					{
						this.change_CurrentPath(this.currentPath + int_items[0].Text);
					}
					else
					{
						this.change_CurrentPath(this.currentPath + Path.DirectorySeparatorChar + int_items[0].Text);
					}
					this.picture_show("");
				}
				else
				{
					this.Button6_Click(this.ListView1, e);
				}
			}
		}

		private void ListView2_MouseDoubleClick(object sender, MouseEventArgs e)
		{
			ListView.SelectedListViewItemCollection int_items = this.ListView2.SelectedItems;
			if (int_items.Count >= 1 && int_items[0].ImageIndex == 1)
			{
				this.Button6_Click(this.ListView2, e);
			}
		}

		private void picture_show(string pngPath)
		{
			if (Operators.CompareString(pngPath, "", false) == 0)
			{
				this.PictureBox1.Image = Resources.bgtx2;
			}
			else if (FileSystem.FileExists(pngPath))
			{
				this.PictureBox1.Image = Image.FromFile(pngPath);
			}
			else
			{
				this.PictureBox1.Image = Resources.bgtx2;
			}
		}

		private void picture_dispose()
		{
			this.PictureBox1.Image.Dispose();
		}

		private void ListView1_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (this.forcusBox.Equals(this.ListView1))
			{
				this.ListView2.SelectedItems.Clear();
			}
			this.forcusBox = this.ListView1;
			this.picture_dispose();
			string pngPath = "";
			ListView.SelectedListViewItemCollection int_items = this.ListView1.SelectedItems;
			if (int_items.Count > 0)
			{
				if (int_items[0].ImageIndex == 1)
				{
					pngPath = this.themePreviewPath + Path.DirectorySeparatorChar + int_items[0].Text + ".png";
				}
				this.selectedItemIndex1 = int_items[0].Index;
			}
			this.picture_show(pngPath);
		}

		private void currentPath_label_Click(object sender, EventArgs e)
		{
			this.FolderBrowserDialog1.Description = "PC側の、テーマを置いてあるフォルダを選んでください";
			this.FolderBrowserDialog1.SelectedPath = this.currentPath;
			if (this.FolderBrowserDialog1.ShowDialog() != DialogResult.Cancel)
			{
				string currentPath2 = this.FolderBrowserDialog1.SelectedPath;
				if (Operators.CompareString(currentPath2, "", false) != 0)
				{
					this.change_CurrentPath(currentPath2);
				}
				this.FolderBrowserDialog1.Dispose();
			}
		}

		private void Button5_Click(object sender, EventArgs e)
		{
			string themeName = this.get_selecteditem();
			if (themeName.Count() >= 1)
			{
				string pngPath = "";
				if (Operators.CompareString(themeName, "", false) != 0)
				{
					string filePath = "";
					if (this.forcusBox.Equals(this.ListView2))
					{
						this.PictureBox1.Image.Dispose();
						filePath = this.get_psp_dir() + Path.DirectorySeparatorChar + "PSP" + Path.DirectorySeparatorChar + "THEME" + Path.DirectorySeparatorChar + themeName + ".ptf";
						FileSystem.DeleteFile(filePath);
						this.add_theme();
						pngPath = this.themePreviewPath + Path.DirectorySeparatorChar + themeName + ".png";
						if (FileSystem.FileExists(pngPath))
						{
							FileSystem.DeleteFile(pngPath);
						}
						this.picture_show(pngPath);
					}
				}
			}
		}

		private string get_selecteditem()
		{
			ListView.SelectedListViewItemCollection int_items = this.forcusBox.SelectedItems;
			string result;
			if (int_items.Count < 1)
			{
				result = "";
			}
			else if (int_items[0].ImageIndex == 1)
			{
				result = int_items[0].Text;
			}
			else
			{
				result = "";
			}
			return result;
		}

		private void ListView2_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (this.forcusBox.Equals(this.ListView2))
			{
				this.ListView1.SelectedItems.Clear();
			}
			this.forcusBox = this.ListView2;
			this.picture_dispose();
			string pngPath = "";
			ListView.SelectedListViewItemCollection int_items = this.ListView2.SelectedItems;
			if (int_items.Count > 0)
			{
				if (int_items[0].ImageIndex == 1)
				{
					pngPath = this.themePreviewPath + Path.DirectorySeparatorChar + int_items[0].Text + ".png";
				}
				this.selectedItemIndex2 = int_items[0].Index;
			}
			this.picture_show(pngPath);
		}

		private void Button6_Click(object sender, EventArgs e)
		{
			if (this.IsGim2Png)
			{
				if (Operators.CompareString(this.themePreviewPath, "", false) == 0 | !Directory.Exists(this.themePreviewPath))
				{
					this.FolderBrowserDialog1.Description = "テーマプレビューを保存するフォルダ[preview_data]を作成します。場所を選んでください。";
					if (this.FolderBrowserDialog1.ShowDialog() == DialogResult.Cancel)
					{
						return;
					}
					string preview_folder = this.FolderBrowserDialog1.SelectedPath;
					if (Operators.CompareString(preview_folder, "", false) != 0)
					{
						if (preview_folder.EndsWith(Path.DirectorySeparatorChar.ToString()))
						{
							this.themePreviewPath = preview_folder + "preview_data";
						}
						else
						{
							this.themePreviewPath = preview_folder + Path.DirectorySeparatorChar + "preview_data";
						}
						Directory.CreateDirectory(this.themePreviewPath);
					}
					this.FolderBrowserDialog1.Dispose();
				}
				string themeName = this.get_selecteditem();
				string pngPath = "";
				if (Operators.CompareString(themeName, "", false) != 0)
				{
					string ptfPath;
					if (this.forcusBox.Equals(this.ListView1))
					{
						ptfPath = this.currentPath + Path.DirectorySeparatorChar + themeName + ".ptf";
					}
					else
					{
						ptfPath = this.get_psp_dir() + Path.DirectorySeparatorChar + "PSP" + Path.DirectorySeparatorChar + "THEME" + Path.DirectorySeparatorChar + themeName + ".ptf";
					}
					string saveFilePath = this.themePreviewPath + Path.DirectorySeparatorChar + themeName + ".gim";
					pngPath = this.themePreviewPath + Path.DirectorySeparatorChar + themeName + ".png";
					if (!FileSystem.FileExists(pngPath))
					{
						this.decompressFile(ptfPath, saveFilePath);
					}
				}
				this.picture_show(pngPath);
			}
		}

		private void decompressFile(string inFile, string outFile)
		{
			Stream strmfile;
			try
			{
				strmfile = new FileStream(inFile, FileMode.Open);
			}
			catch (Exception e)
			{
				MessageBox.Show(e.Message, "読み込みエラー", MessageBoxButtons.OK);
				return;
			}
			FileStream fileOpen = new FileStream(outFile, FileMode.Create);
			Stream output = new ZOutputStream(fileOpen);
			bool Success = this.CheckPtf(ref strmfile, ref output);
			output.Close();
			fileOpen.Close();
			strmfile.Close();
			if (Success)
			{
				string tmpStr = "\"";
				Interaction.Shell("." + Path.DirectorySeparatorChar + "GIM2PNG.EXE " + tmpStr + outFile + tmpStr, AppWinStyle.Hide, false, -1);
				MessageBox.Show("終了しました。", "プレコピPSP", MessageBoxButtons.OK);
			}
			else
			{
				this.PictureBox1.Image = Resources.dont;
				this.PictureBox1.Image.Save(this.themePreviewPath + Path.DirectorySeparatorChar + Path.GetFileNameWithoutExtension(outFile) + ".png", ImageFormat.Png);
			}
			FileSystem.DeleteFile(outFile);
		}

		private bool CheckPtf(ref Stream input, ref Stream output)
		{
			bool Success = true;
			byte[] TmpByte = new byte[320];
			uint compress = 0u;
			uint unpacksize = 0u;
			byte[] outBytes = new byte[2000];
			try
			{
				int readnum = input.Read(TmpByte, 0, 320);
				if (readnum > 0 && Operators.CompareString(this.ret_hex_string(TmpByte[0], TmpByte[1], TmpByte[2], TmpByte[3]), "00505446", false) != 0)
				{
					throw new ApplicationException("PSPテーマファイル(.ptf)ではありません。");
				}
				readnum = input.Read(TmpByte, 0, 32);
				if (readnum > 0)
				{
					compress = BitConverter.ToUInt32(TmpByte, 8);
					input.Seek(compress, SeekOrigin.Current);
				}
				readnum = input.Read(TmpByte, 0, 32);
				if (readnum > 0)
				{
					if (BitConverter.ToUInt32(TmpByte, 0) != 1u)
					{
						throw new ApplicationException("プレビュー用の画像が見つかりません。");
					}
					if (BitConverter.ToUInt16(TmpByte, 4) != 5)
					{
						throw new ApplicationException("GIM画像ではないようです。");
					}
					if (BitConverter.ToUInt16(TmpByte, 6) != 2 && BitConverter.ToUInt16(TmpByte, 6) == 1)
					{
						throw new ApplicationException("RLZ圧縮されたデータは展開できません。");
					}
					compress = BitConverter.ToUInt32(TmpByte, 8);
					unpacksize = BitConverter.ToUInt32(TmpByte, 12);
				}
				TmpByte = null;
				int reanum_c = checked((int)(compress / 2000));
				int mod_d = checked((int)(compress % 2000));
				if (reanum_c > 0)
				{
					for (int cnt = 1; cnt <= reanum_c; cnt++)
					{
						readnum = input.Read(outBytes, 0, 2000);
						if (readnum > 0)
						{
							output.Write(outBytes, 0, readnum);
						}
					}
				}
				readnum = input.Read(outBytes, 0, mod_d);
				int i = 1;
				if (mod_d > 0 && outBytes[checked(mod_d - 1)] == 0)
				{
					while (outBytes[checked(mod_d - i)] == 0)
					{
						i = checked(i + 1);
					}
					readnum = checked(mod_d - i + 1);
					mod_d = checked(mod_d - i + 1);
				}
				output.Write(outBytes, 0, readnum);
			}
			catch (Exception e)
			{
				MessageBox.Show(e.Message, "読み込みエラー", MessageBoxButtons.OK);
				Success = false;
			}
			finally
			{
				outBytes = null;
				output.Flush();
			}
			return Success;
		}

		private string ret_hex_string(int h1, int h2, int h3, int h4)
		{
			return string.Format("{0:x2}{1:x2}{2:x2}{3:x2}", h1, h2, h3, h4);
		}

		private void button3_Click(object sender, EventArgs e)
		{
			string themeName = this.get_selecteditem();
			if (Operators.CompareString(themeName, "", false) != 0)
			{
				this.PictureBox1.Image.Dispose();
				this.PictureBox1.Image = Resources.bgtx2;
				Form2 newFileName = new Form2();
				newFileName.newName = themeName;
				this.newName = themeName;
				if (newFileName.ShowDialog() == DialogResult.OK)
				{
					this.newName = newFileName.newName;
				}
				newFileName.Close();
				this.newName = this.ReplaceInvalidFileChar(this.newName);
				string[] pathArr = new string[]
				{
					this.currentPath,
					this.get_psp_dir() + Path.DirectorySeparatorChar + "PSP" + Path.DirectorySeparatorChar + "THEME"
				};
				foreach (string dir in pathArr)
				{
					string path = dir;
					if (!path.EndsWith(Path.DirectorySeparatorChar.ToString()))
					{
						path += Path.DirectorySeparatorChar;
					}
					if (FileSystem.FileExists(path + themeName + ".ptf") && !FileSystem.FileExists(path + this.newName + ".ptf"))
					{
						FileSystem.RenameFile(path + themeName + ".ptf", this.newName + ".ptf");
					}
				}
				if (FileSystem.FileExists(this.themePreviewPath + Path.DirectorySeparatorChar + themeName + ".png") && !FileSystem.FileExists(this.themePreviewPath + Path.DirectorySeparatorChar + this.newName + ".png"))
				{
					FileSystem.RenameFile(this.themePreviewPath + Path.DirectorySeparatorChar + themeName + ".png", this.newName + ".png");
				}
				this.add_listView(this.currentPath);
				this.add_theme();
				this.picture_show(this.themePreviewPath + Path.DirectorySeparatorChar + this.newName + ".png");
			}
		}

		public string ReplaceInvalidFileChar(string strOrg)
		{
			char[] chrArr = Path.GetInvalidFileNameChars();
			string strRep = "\"'<>|\\?";
			string tmpStr = strOrg;
			foreach (char chrTmp in chrArr)
			{
				if (chrTmp == strRep[0])
				{
					tmpStr = Strings.Replace(tmpStr, Conversions.ToString(chrTmp), "_", 1, -1, CompareMethod.Binary);
				}
				else if (chrTmp == strRep[1])
				{
					tmpStr = Strings.Replace(tmpStr, Conversions.ToString(chrTmp), "’", 1, -1, CompareMethod.Binary);
				}
				else if (chrTmp == strRep[2])
				{
					tmpStr = Strings.Replace(tmpStr, Conversions.ToString(chrTmp), "＜", 1, -1, CompareMethod.Binary);
				}
				else if (chrTmp == strRep[3])
				{
					tmpStr = Strings.Replace(tmpStr, Conversions.ToString(chrTmp), "＞", 1, -1, CompareMethod.Binary);
				}
				else if (chrTmp == strRep[4])
				{
					tmpStr = Strings.Replace(tmpStr, Conversions.ToString(chrTmp), "｜", 1, -1, CompareMethod.Binary);
				}
				else if (chrTmp == strRep[5])
				{
					tmpStr = Strings.Replace(tmpStr, Conversions.ToString(chrTmp), "￥", 1, -1, CompareMethod.Binary);
				}
				else if (chrTmp == strRep[6])
				{
					tmpStr = Strings.Replace(tmpStr, Conversions.ToString(chrTmp), "？", 1, -1, CompareMethod.Binary);
				}
				else
				{
					tmpStr = Strings.Replace(tmpStr, Conversions.ToString(chrTmp), "_", 1, -1, CompareMethod.Binary);
				}
			}
			tmpStr = Strings.Replace(tmpStr, ".", "_", 1, -1, CompareMethod.Binary);
			return tmpStr;
		}

		public void open_exp(string filePath)
		{
			if (Operators.CompareString(filePath, "", false) != 0 && Operators.CompareString(filePath, null, false) != 0)
			{
				if (this.pspCount < 1)
				{
					MessageBox.Show("PSPが接続されていません", "エラー", MessageBoxButtons.OK);
				}
				else if (Directory.Exists(filePath))
				{
					Process.Start("EXPLORER.EXE", "/e, " + filePath);
				}
				else
				{
					MessageBox.Show("フォルダがありません", "プレコピPSPエラー", MessageBoxButtons.OK);
				}
			}
		}

		private void Label1_Click(object sender, EventArgs e)
		{
			this.open_exp(this.get_psp_dir() + Path.DirectorySeparatorChar + "PSP" + Path.DirectorySeparatorChar + "THEME");
		}

		public bool check_playlist(string playListName)
		{
			bool result;
			if (!(Operators.CompareString(playListName, "ミュージック", false) == 0 || Operators.CompareString(playListName, "ムービー", false) == 0 || Operators.CompareString(playListName, "テレビ番組", false) == 0 || Operators.CompareString(playListName, "Podcast", false) == 0 || Operators.CompareString(playListName, "ラジオ", false) == 0 || Operators.CompareString(playListName, "90 年代ミュージック", false) == 0 || Operators.CompareString(playListName, "ライブラリ", false) == 0 || Operators.CompareString(playListName, "最近追加した項目", false) == 0 || Operators.CompareString(playListName, "最近再生した項目", false) == 0 || Operators.CompareString(playListName, "ミュージックビデオ", false) == 0 || Operators.CompareString(playListName, "トップレート", false) == 0))
			{
				result = true;
			}
			else
			{
				result = false;
			}
			return result;
		}

		public void write_m3u(string m3u_path, IITTrackCollection current_tracks)
		{
			string tmpStr = "";
			checked
			{
				for (int i = 1; i <= current_tracks.Count; i++)
				{
					IITFileOrCDTrack track = (IITFileOrCDTrack)current_tracks[i];
					int num = track.Location.LastIndexOf(Path.DirectorySeparatorChar);
					tmpStr = tmpStr + track.Location.Substring(num + 1) + "\r\n";
				}
				FileStream file_stream = new FileStream(m3u_path, FileMode.Create);
				StreamWriter writer = new StreamWriter(file_stream, Encoding.GetEncoding("utf-8"));
				try
				{
					writer.WriteLine(tmpStr);
				}
				catch (Exception e)
				{
					Interaction.MsgBox(e.Message, MsgBoxStyle.OkOnly, null);
				}
				finally
				{
					writer.Close();
				}
			}
		}

		public void add_playlist()
		{
			this.ListView4.BeginUpdate();
			this.ListView4.Items.Clear();
			this.count = this.viewplaylists.Count;
			checked
			{
				for (int i = 1; i <= this.count; i++)
				{
					string pl = this.viewplaylists[i].Name;
					if (this.check_playlist(pl))
					{
						this.ListView4.Items.Add(pl, 0);
					}
				}
				this.ListView4.EndUpdate();
			}
		}

		private void Button7_Click(object sender, EventArgs e)
		{
			this.add_playlist();
		}

		private void Button_copy_Click(object sender, EventArgs e)
		{
			switch (this.panelSwitch)
			{
			case 1:
				this.Button_copy.Enabled = false;
				this.Copy_Files();
				this.add_playlist_psp();
				this.ListView3.Refresh();
				break;
			case 2:
				if (this.forcusBox.Equals(this.ListView2))
				{
					break;
				}
				ListView.SelectedListViewItemCollection int_items = this.ListView1.SelectedItems;
				if (int_items.Count >= 1 && int_items[0].ImageIndex != 0)
				{
					this.Button_copy.Enabled = false;
					string destPath = this.get_psp_dir() + Path.DirectorySeparatorChar + "PSP" + Path.DirectorySeparatorChar + "THEME";
					ArrayList sourceList = new ArrayList();
					sourceList.Add(this.currentPath + Path.DirectorySeparatorChar + this.get_selecteditem() + ".ptf");
					this.drag_copy(destPath, sourceList);
					this.add_theme();
					this.ListView2.Refresh();
				}
				break;
			}
			this.Button_copy.Enabled = !this.BackgroundWorker1.IsBusy;
		}

		public void drag_copy(string filePath, ArrayList s)
		{
			if (this.pspCount < 1)
			{
				MessageBox.Show("PSPが接続されていません", "エラー", MessageBoxButtons.OK);
			}
			else if (this.BackgroundWorker1.IsBusy)
			{
				MessageBox.Show("現在他のファイルをコピー中です。終わるまでお待ちください。", "エラー", MessageBoxButtons.OK);
			}
			else if (!Directory.Exists(filePath))
			{
				MessageBox.Show("フォルダがありません", "プレコピPSPエラー", MessageBoxButtons.OK);
			}
			else
			{
				this.ProgressBar1.Minimum = 0;
				this.ProgressBar1.Value = 0;
				this.Label_status.Text = "コピーを開始します...";
				this.ProgressBar1.Maximum = s.Count;
				object[] args = new object[]
				{
					s,
					filePath,
					2
				};
				if (!this.BackgroundWorker1.IsBusy)
				{
					this.BackgroundWorker1.RunWorkerAsync(args);
				}
				this.add_playlist_psp();
				this.add_theme();
			}
		}

		public void Copy_Files()
		{
			if (this.pspCount < 1)
			{
				MessageBox.Show("PSPが接続されていません", "コピー中のエラー", MessageBoxButtons.OK);
			}
			else
			{
				this.pspSavePath = this.get_psp_dir() + Path.DirectorySeparatorChar + "MUSIC";
				ListView.SelectedListViewItemCollection int_items = this.ListView4.SelectedItems;
				if (int_items.Count < 1)
				{
					MessageBox.Show("プレイリストが選択されていません", "コピー中のエラー", MessageBoxButtons.OK);
				}
				else
				{
					string name = int_items[0].Text;
					name = this.ReplaceInvalidFileChar(name);
					string folderFullPath = Path.Combine(this.pspSavePath, name);
					try
					{
						if (Directory.Exists(folderFullPath))
						{
							if (MessageBox.Show("既に同名のフォルダがあります。新しいリストに置き換えますか？", "コピー中のエラー", MessageBoxButtons.OKCancel) != DialogResult.OK)
							{
								return;
							}
							MyProject.Computer.FileSystem.DeleteDirectory(folderFullPath, DeleteDirectoryOption.DeleteAllContents);
							MyProject.Computer.FileSystem.CreateDirectory(folderFullPath);
						}
						else
						{
							MyProject.Computer.FileSystem.CreateDirectory(folderFullPath);
						}
						this.ProgressBar1.Minimum = 0;
						this.ProgressBar1.Value = 0;
						this.Label_status.Text = "コピーを開始します...";
						IITTrackCollection allTracks = this.viewplaylists.get_ItemByName(int_items[0].Text).Tracks;
						this.m3uList = "";
						this.ProgressBar1.Maximum = allTracks.Count;
						object[] args = new object[]
						{
							allTracks,
							folderFullPath,
							1
						};
						if (!this.BackgroundWorker1.IsBusy)
						{
							this.BackgroundWorker1.RunWorkerAsync(args);
						}
						string m3uPath = Path.Combine(folderFullPath, name + ".m3u");
						this.write_m3u(m3uPath, allTracks);
					}
					catch (IOException e)
					{
						Interaction.MsgBox(e.Message, MsgBoxStyle.OkOnly, null);
					}
				}
			}
		}

		private void BackgroundWorker1_DoWork(object sender, DoWorkEventArgs e)
		{
			object[] args = (object[])e.Argument;
			object copyList = args[0];
			string savePath = Conversions.ToString(args[1]);
			int copyMode = Conversions.ToInteger(args[2]);
			bool IsPath = false;
			int num = Conversions.ToInteger(NewLateBinding.LateGet(copyList, null, "count", new object[0], null, null, null));
			for (int i = 1; i <= num; i = checked(i + 1))
			{
				if (this.BackgroundWorker1.CancellationPending)
				{
					e.Cancel = true;
					return;
				}
				string oriPath;
				if (copyMode == 1)
				{
					IITFileOrCDTrack o = (IITFileOrCDTrack)NewLateBinding.LateGet(copyList, null, "Item", new object[]
					{
						i
					}, null, null, null);
					oriPath = o.Location;
				}
				else
				{
					oriPath = NewLateBinding.LateIndexGet(copyList, new object[]
					{
						checked(i - 1)
					}, null).ToString();
				}
				string newPath = Path.Combine(savePath, Path.GetFileName(oriPath));
				if (MyProject.Computer.FileSystem.DirectoryExists(oriPath))
				{
					IsPath = true;
					if (MyProject.Computer.FileSystem.DirectoryExists(newPath))
					{
						MyProject.Computer.FileSystem.DeleteDirectory(newPath, DeleteDirectoryOption.DeleteAllContents);
					}
					MyProject.Computer.FileSystem.CopyDirectory(oriPath, newPath, true);
				}
				if (!IsPath)
				{
					if (MyProject.Computer.FileSystem.FileExists(newPath))
					{
						MyProject.Computer.FileSystem.DeleteFile(newPath, UIOption.OnlyErrorDialogs, RecycleOption.DeletePermanently);
					}
					File.Copy(oriPath, newPath, true);
				}
				IsPath = false;
				this.BackgroundWorker1.ReportProgress(i, Path.GetFileName(oriPath));
			}
		}

		private void BackgroundWorker1_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
		{
			if (e.Cancelled)
			{
				MessageBox.Show("キャンセルされました。", "プレコピPSP", MessageBoxButtons.OK);
				this.Label_status.Text = "キャンセル";
			}
			else if (e.Error == null)
			{
				this.Label_status.Text = "コピー完了";
				MessageBox.Show("終了しました。", "プレコピPSP", MessageBoxButtons.OK);
			}
			else
			{
				MessageBox.Show(e.Error.Message, "プレコピPSP", MessageBoxButtons.OK, MessageBoxIcon.Hand);
			}
			this.Button_copy.Enabled = true;
			this.ProgressBar1.Value = 0;
			this.add_playlist_psp();
			this.add_theme();
			this.add_listView(this.currentPath);
		}

		private void BackgroundWorker1_ProgressChanged(object sender, ProgressChangedEventArgs e)
		{
			this.ProgressBar1.Value = e.ProgressPercentage;
			this.Label_status.Text = e.ProgressPercentage.ToString() + "/" + this.totalCount.ToString() + ":  " + e.UserState.ToString() + "をコピーしています";
		}

		private void add_playlist_psp()
		{
			if (this.pspCount > 0)
			{
				this.ListView3.BeginUpdate();
				this.ListView3.Items.Clear();
				string tmp_psp_path = this.get_psp_dir();
				if (Operators.CompareString(tmp_psp_path, null, false) != 0 && Directory.Exists(this.get_psp_dir() + Path.DirectorySeparatorChar + "MUSIC"))
				{
					string[] musicFiles = Directory.GetFiles(this.get_psp_dir() + Path.DirectorySeparatorChar + "MUSIC");
					string[] folders = Directory.GetDirectories(this.get_psp_dir() + Path.DirectorySeparatorChar + "MUSIC");
					foreach (string item in folders)
					{
						this.ListView3.Items.Add(Path.GetFileName(item), 0);
					}
					foreach (string item2 in musicFiles)
					{
						this.ListView3.Items.Add(Path.GetFileName(item2), 1);
					}
				}
				this.ListView3.EndUpdate();
			}
			else
			{
				this.ListView3.Items.Clear();
			}
		}

		private void ListView3_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (this.pspCount >= 1)
			{
				this.ListBox_tracks.BeginUpdate();
				this.ListBox_tracks.Items.Clear();
				ListView.SelectedListViewItemCollection int_items = this.ListView3.SelectedItems;
				long totalSize = 0L;
				checked
				{
					this.totalCount = 0;
					if (int_items.Count > 0 && int_items[0].ImageIndex == 0)
					{
						string[] files = Directory.GetFiles(this.get_psp_dir() + Path.DirectorySeparatorChar + "MUSIC" + Path.DirectorySeparatorChar + int_items[0].Text);
						this.ListBox_tracks.Items.Clear();
						foreach (string item in files)
						{
							this.ListBox_tracks.Items.Add(Path.GetFileName(item));
							FileInfo info1 = FileSystem.GetFileInfo(item);
							totalSize += info1.Length;
							this.totalCount++;
						}
						double mbSize = totalSize / 1048576.0;
						this.Label_tracks.Text = Conversions.ToString(this.totalCount) + "トラック　：　" + string.Format("{0:f1}", mbSize) + "MB";
					}
					this.ListBox_tracks.EndUpdate();
				}
			}
		}

		private void Button10_Click(object sender, EventArgs e)
		{
			ListView.SelectedListViewItemCollection int_items = this.ListView3.SelectedItems;
			if (int_items.Count >= 1)
			{
				string filePath = "";
				if (Operators.CompareString(int_items[0].Text, "", false) != 0)
				{
					filePath = this.get_psp_dir() + Path.DirectorySeparatorChar + "MUSIC" + Path.DirectorySeparatorChar + int_items[0].Text;
					if (int_items[0].ImageIndex == 0)
					{
						MyProject.Computer.FileSystem.DeleteDirectory(filePath, DeleteDirectoryOption.DeleteAllContents);
					}
					else
					{
						MyProject.Computer.FileSystem.DeleteFile(filePath);
					}
					this.add_playlist_psp();
					this.ListBox_tracks.Items.Clear();
					this.Label_tracks.Text = "";
				}
			}
		}

		private void ListView4_SelectedIndexChanged(object sender, EventArgs e)
		{
			this.ListBox_tracks.Items.Clear();
			ListView.SelectedListViewItemCollection int_items = this.ListView4.SelectedItems;
			if (int_items.Count > 0)
			{
				checked
				{
					long totalSize = 0L;
					IITTrackCollection track_coll = this.viewplaylists.get_ItemByName(int_items[0].Text).Tracks;
					for (int i = 1; i <= track_coll.Count; i++)
					{
						this.ListBox_tracks.Items.Add(track_coll[i].Name);
						totalSize += track_coll[i].Size;
					}
					double mbSize = totalSize / 1048576.0;
					this.Label_tracks.Text = track_coll.Count.ToString() + "トラック　：　" + string.Format("{0:f1}", mbSize) + "MB";
					this.totalCount = track_coll.Count;
				}
			}
		}

		private IContainer components;

		private ComboBox _psp_path_button;

		private Button _Button1;

		private Button _Button2;

		private GroupBox _GroupBox1;

		private GroupBox _GroupBox2;

		private Button _Button5;

		private Button _Button4;

		private PictureBox _PictureBox1;

		private ListView _ListView2;

		private ListView _ListView1;

		private ImageList _ImageList1;

		private ColumnHeader _ColumnHeader1;

		private FolderBrowserDialog _FolderBrowserDialog1;

		private Label _currentPath_label;

		private ColumnHeader _ColumnHeader2;

		private Button _Button6;

		private Label _Label1;

		private Label _Label2;

		private Button _Button3;

		private ListBox _ListBox_tracks;

		private Label _Label3;

		private Label _Label_tracks;

		private Button _Button7;

		private Button _Button8;

		private Button _Button9;

		private ProgressBar _ProgressBar1;

		private Button _Button_copy;

		private PictureBox _PictureBox2;

		private Label _Label_status;

		private BackgroundWorker _BackgroundWorker1;

		private Label _Label8;

		private Label _Label9;

		private Label _Label5;

		private ListView _ListView3;

		private ColumnHeader _ColumnHeader3;

		private Button _Button10;

		private Label _Label10;

		private ListView _ListView4;

		private ColumnHeader _ColumnHeader4;

		private PictureBox _PictureBox3;

		private PictureBox _PictureBox4;

		private Label _Label4;

		private PictureBox _PictureBox5;

		private iTunesApp iTunesApp;

		private IITPlaylistCollection viewplaylists;

		private int count;

		private int totalCount;

		private string pspSavePath;

		private List<string> pspDriveLetter;

		private int pspCount;

		private string m3uList;

		private int panelSwitch;

		private string currentPath;

		private string currentPath_bak;

		private string themePreviewPath;

		private string themePreviewPath_bak;

		private ListView forcusBox;

		private int selectedItemIndex1;

		private int selectedItemIndex2;

		private int selectedItemIndex3;

		private string newName;

		private bool IsGim2Png;

		private bool IsZlibNet;

		private ManagementEventWatcher Monitor;

		public delegate void MyDelegate();
	}
}
