/*
 * The main window of an image cropping tool. An image is loaded from the open dialog or by
 * dropping a file on the form, shown in a scrolling PictureBox (possibly scaled down), and covered
 * with a translucent mask that leaves the crop rectangle clear. Cropping cuts that rectangle out
 * of the displayed bitmap, runs the enabled filters over it, and saves it in the chosen format.
 * All settings live in Config, which Load fills through ApplyConfig before anything reads it;
 * FormClosed writes Config, presets and filters back. Every way of choosing the crop point ends in
 * setTrimingCoord: free mouse mode, the coordinate dialog, history, presets and arrow keys.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Windows.Forms;
using velmenex.TrimminGo.Filter;



namespace velmenex.TrimminGo
{
	public class MainForm : System.Windows.Forms.Form
	{
		private const string TITLE_FORMAT = "TrimminGo! - {0}";
		private const string OPEN_FILE_FILTER = "Images|*.bmp;*.jpg;*.jpeg;*.png;*.gif;*.tif";
		/// <summary>
		/// Both settings files sit in the application's startup folder, not in a per-user folder.
		/// </summary>
		private static readonly string CONFIG_FILE = Application.StartupPath + "\\TrimminGo.config";
		private static readonly string FILTERS_FILE = Application.StartupPath + "\\TrimminGo.filters";
		#region フィールド

		/// <summary>
		/// The full-size bitmap loaded from disk, owned by this form. It is disposed when another
		/// image replaces it and at FormClosing. The PictureBox always shows a separate copy of it.
		/// </summary>
		Bitmap currentImage;
		string currentFileName;
		/// <summary>
		/// While true, the crop rectangle follows the mouse and mousePos holds its clamped top-left
		/// corner; Config.TrimingCoord changes only when a click commits it.
		/// </summary>
		bool assignFreeMode = false;
		Point mousePos = Point.Empty;

		#endregion

		#region コンストラクタ/ファイナライザ

		/// <summary>
		/// フォームクラスの新しいインスタンスを初期化します．
		/// </summary>
		public MainForm()
		{
			//
			// Windows フォーム デザイナ サポートに必要です。
			//
			InitializeComponent();
		}
		

		/// <summary>
		/// 使用しているリソースをすべてクリーンアップします。
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#endregion

		#region Windows フォーム デザイナで生成されたコード
		/// <summary>
		/// デザイナ サポートに必要なメソッドです。このメソッドの内容を
		/// コード エディタで変更しないでください。
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
			this.toolStrip1 = new System.Windows.Forms.ToolStrip();
			this.openFileButton = new System.Windows.Forms.ToolStripButton();
			this.toolStripButton1 = new System.Windows.Forms.ToolStripButton();
			this.toolStripSeparator8 = new System.Windows.Forms.ToolStripSeparator();
			this.assignFreeToolButton = new System.Windows.Forms.ToolStripButton();
			this.assignCoordToolButton = new System.Windows.Forms.ToolStripButton();
			this.assignHistoryToolButton = new System.Windows.Forms.ToolStripDropDownButton();
			this.toolStripSeparator9 = new System.Windows.Forms.ToolStripSeparator();
			this.assignPresetToolButton = new System.Windows.Forms.ToolStripDropDownButton();
			this.presetEditToolButton = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
			this.toolStripSeparator7 = new System.Windows.Forms.ToolStripSeparator();
			this.toolStripLabel1 = new System.Windows.Forms.ToolStripLabel();
			this.trimingSizeWidth = new System.Windows.Forms.ToolStripTextBox();
			this.toolStripLabel2 = new System.Windows.Forms.ToolStripLabel();
			this.trimingSizeHeight = new System.Windows.Forms.ToolStripTextBox();
			this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
			this.toolStripLabel5 = new System.Windows.Forms.ToolStripLabel();
			this.scaleFactor = new System.Windows.Forms.ToolStripComboBox();
			this.toolStripSeparator6 = new System.Windows.Forms.ToolStripSeparator();
			this.filterEditButton = new System.Windows.Forms.ToolStripButton();
			this.configButton = new System.Windows.Forms.ToolStripButton();
			this.contextMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.trimNow = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
			this.assignFree = new System.Windows.Forms.ToolStripMenuItem();
			this.assignCoord = new System.Windows.Forms.ToolStripMenuItem();
			this.assignHistory = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
			this.assignPreset = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
			this.presetEditMenu = new System.Windows.Forms.ToolStripMenuItem();
			this.saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
			this.panel1 = new System.Windows.Forms.Panel();
			this.pictureBox = new System.Windows.Forms.PictureBox();
			this.statusStrip = new System.Windows.Forms.StatusStrip();
			this.toolStripStatusLabel1 = new System.Windows.Forms.ToolStripStatusLabel();
			this.trimingCoordLabel = new System.Windows.Forms.ToolStripStatusLabel();
			this.toolStripStatusLabel2 = new System.Windows.Forms.ToolStripStatusLabel();
			this.tipLabel = new System.Windows.Forms.ToolStripStatusLabel();
			this.toolStripStatusLabel3 = new System.Windows.Forms.ToolStripStatusLabel();
			this.fileFormatLabel = new System.Windows.Forms.ToolStripStatusLabel();
			this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
			this.toolStrip1.SuspendLayout();
			this.contextMenu.SuspendLayout();
			this.panel1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox)).BeginInit();
			this.statusStrip.SuspendLayout();
			this.SuspendLayout();
			// 
			// toolStrip1
			// 
			this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.openFileButton,
            this.toolStripButton1,
            this.toolStripSeparator8,
            this.assignFreeToolButton,
            this.assignCoordToolButton,
            this.assignHistoryToolButton,
            this.toolStripSeparator9,
            this.assignPresetToolButton,
            this.toolStripSeparator7,
            this.toolStripLabel1,
            this.trimingSizeWidth,
            this.toolStripLabel2,
            this.trimingSizeHeight,
            this.toolStripSeparator1,
            this.toolStripLabel5,
            this.scaleFactor,
            this.toolStripSeparator6,
            this.filterEditButton,
            this.configButton});
			this.toolStrip1.Location = new System.Drawing.Point(0, 0);
			this.toolStrip1.Name = "toolStrip1";
			this.toolStrip1.Size = new System.Drawing.Size(1032, 30);
			this.toolStrip1.TabIndex = 1;
			this.toolStrip1.Text = "toolStrip1";
			// 
			// openFileButton
			// 
			this.openFileButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.openFileButton.Image = global::velmenex.TrimminGo.Properties.Resources.openfolderHS;
			this.openFileButton.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.openFileButton.Name = "openFileButton";
			this.openFileButton.Size = new System.Drawing.Size(23, 27);
			this.openFileButton.Text = "ファイルを開く...";
			this.openFileButton.Click += new System.EventHandler(this.openFileButton_Click);
			// 
			// toolStripButton1
			// 
			this.toolStripButton1.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.toolStripButton1.Image = global::velmenex.TrimminGo.Properties.Resources.OK;
			this.toolStripButton1.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.toolStripButton1.Name = "toolStripButton1";
			this.toolStripButton1.Size = new System.Drawing.Size(23, 27);
			this.toolStripButton1.Text = "トリミング実行";
			this.toolStripButton1.Click += new System.EventHandler(this.trimNow_Click);
			// 
			// toolStripSeparator8
			// 
			this.toolStripSeparator8.Name = "toolStripSeparator8";
			this.toolStripSeparator8.Size = new System.Drawing.Size(6, 30);
			// 
			// assignFreeToolButton
			// 
			this.assignFreeToolButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.assignFreeToolButton.Image = global::velmenex.TrimminGo.Properties.Resources.PointerHS;
			this.assignFreeToolButton.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.assignFreeToolButton.Name = "assignFreeToolButton";
			this.assignFreeToolButton.Size = new System.Drawing.Size(23, 27);
			this.assignFreeToolButton.Text = "自由指定";
			this.assignFreeToolButton.Click += new System.EventHandler(this.assignFreeToolButton_Click);
			// 
			// assignCoordToolButton
			// 
			this.assignCoordToolButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.assignCoordToolButton.Image = global::velmenex.TrimminGo.Properties.Resources.RulerHS;
			this.assignCoordToolButton.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.assignCoordToolButton.Name = "assignCoordToolButton";
			this.assignCoordToolButton.Size = new System.Drawing.Size(23, 27);
			this.assignCoordToolButton.Text = "座標指定...";
			this.assignCoordToolButton.Click += new System.EventHandler(this.assignCoordToolButton_Click);
			// 
			// assignHistoryToolButton
			// 
			this.assignHistoryToolButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.assignHistoryToolButton.Image = global::velmenex.TrimminGo.Properties.Resources.History;
			this.assignHistoryToolButton.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.assignHistoryToolButton.Name = "assignHistoryToolButton";
			this.assignHistoryToolButton.Size = new System.Drawing.Size(29, 27);
			this.assignHistoryToolButton.Text = "履歴から指定";
			// 
			// toolStripSeparator9
			// 
			this.toolStripSeparator9.Name = "toolStripSeparator9";
			this.toolStripSeparator9.Size = new System.Drawing.Size(6, 30);
			// 
			// assignPresetToolButton
			// 
			this.assignPresetToolButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.assignPresetToolButton.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.presetEditToolButton,
            this.toolStripSeparator2});
			this.assignPresetToolButton.Image = global::velmenex.TrimminGo.Properties.Resources.favorites;
			this.assignPresetToolButton.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.assignPresetToolButton.Name = "assignPresetToolButton";
			this.assignPresetToolButton.Size = new System.Drawing.Size(29, 27);
			this.assignPresetToolButton.Text = "プリセット";
			// 
			// presetEditToolButton
			// 
			this.presetEditToolButton.Name = "presetEditToolButton";
			this.presetEditToolButton.Size = new System.Drawing.Size(128, 24);
			this.presetEditToolButton.Text = "設定...";
			this.presetEditToolButton.Click += new System.EventHandler(this.presetEditToolButton_Click);
			// 
			// toolStripSeparator2
			// 
			this.toolStripSeparator2.Name = "toolStripSeparator2";
			this.toolStripSeparator2.Size = new System.Drawing.Size(125, 6);
			// 
			// toolStripSeparator7
			// 
			this.toolStripSeparator7.Name = "toolStripSeparator7";
			this.toolStripSeparator7.Size = new System.Drawing.Size(6, 30);
			// 
			// toolStripLabel1
			// 
			this.toolStripLabel1.Name = "toolStripLabel1";
			this.toolStripLabel1.Size = new System.Drawing.Size(134, 27);
			this.toolStripLabel1.Text = "トリミングサイズ:";
			// 
			// trimingSizeWidth
			// 
			this.trimingSizeWidth.Name = "trimingSizeWidth";
			this.trimingSizeWidth.Size = new System.Drawing.Size(52, 30);
			this.trimingSizeWidth.Text = "150";
			this.trimingSizeWidth.TextBoxTextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.trimingSizeWidth.Validating += new System.ComponentModel.CancelEventHandler(this.trimingSize_Validating);
			this.trimingSizeWidth.TextChanged += new System.EventHandler(this.trimingSize_TextChanged);
			// 
			// toolStripLabel2
			// 
			this.toolStripLabel2.Name = "toolStripLabel2";
			this.toolStripLabel2.Size = new System.Drawing.Size(19, 27);
			this.toolStripLabel2.Text = "×";
			// 
			// trimingSizeHeight
			// 
			this.trimingSizeHeight.Name = "trimingSizeHeight";
			this.trimingSizeHeight.Size = new System.Drawing.Size(52, 30);
			this.trimingSizeHeight.Text = "150";
			this.trimingSizeHeight.TextBoxTextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.trimingSizeHeight.Validating += new System.ComponentModel.CancelEventHandler(this.trimingSize_Validating);
			this.trimingSizeHeight.TextChanged += new System.EventHandler(this.trimingSize_TextChanged);
			// 
			// toolStripSeparator1
			// 
			this.toolStripSeparator1.Name = "toolStripSeparator1";
			this.toolStripSeparator1.Size = new System.Drawing.Size(6, 30);
			// 
			// toolStripLabel5
			// 
			this.toolStripLabel5.Name = "toolStripLabel5";
			this.toolStripLabel5.Size = new System.Drawing.Size(74, 27);
			this.toolStripLabel5.Text = "スケール:";
			// 
			// scaleFactor
			// 
			this.scaleFactor.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.scaleFactor.Name = "scaleFactor";
			this.scaleFactor.Size = new System.Drawing.Size(132, 30);
			this.scaleFactor.SelectedIndexChanged += new System.EventHandler(this.scaleFactor_SelectedIndexChanged);
			// 
			// toolStripSeparator6
			// 
			this.toolStripSeparator6.Name = "toolStripSeparator6";
			this.toolStripSeparator6.Size = new System.Drawing.Size(6, 30);
			// 
			// filterEditButton
			// 
			this.filterEditButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.filterEditButton.Image = ((System.Drawing.Image)(resources.GetObject("filterEditButton.Image")));
			this.filterEditButton.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.filterEditButton.Name = "filterEditButton";
			this.filterEditButton.Size = new System.Drawing.Size(23, 27);
			this.filterEditButton.Text = "フィルターの設定...";
			this.filterEditButton.ToolTipText = "画像に日時やファイル名を書き込むフィルターを設定します";
			this.filterEditButton.Click += new System.EventHandler(this.filterEditButton_Click);
			// 
			// configButton
			// 
			this.configButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.configButton.Image = global::velmenex.TrimminGo.Properties.Resources.gear_1;
			this.configButton.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.configButton.Name = "configButton";
			this.configButton.Size = new System.Drawing.Size(23, 27);
			this.configButton.Text = "設定...";
			this.configButton.Click += new System.EventHandler(this.configButton_Click);
			// 
			// contextMenu
			// 
			this.contextMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.trimNow,
            this.toolStripSeparator4,
            this.assignFree,
            this.assignCoord,
            this.assignHistory,
            this.toolStripSeparator5,
            this.assignPreset});
			this.contextMenu.Name = "contextMenu";
			this.contextMenu.Size = new System.Drawing.Size(189, 136);
			// 
			// trimNow
			// 
			this.trimNow.Image = global::velmenex.TrimminGo.Properties.Resources.OK;
			this.trimNow.Name = "trimNow";
			this.trimNow.Size = new System.Drawing.Size(188, 24);
			this.trimNow.Text = "トリミング実行";
			this.trimNow.Click += new System.EventHandler(this.trimNow_Click);
			// 
			// toolStripSeparator4
			// 
			this.toolStripSeparator4.Name = "toolStripSeparator4";
			this.toolStripSeparator4.Size = new System.Drawing.Size(185, 6);
			// 
			// assignFree
			// 
			this.assignFree.Image = global::velmenex.TrimminGo.Properties.Resources.PointerHS;
			this.assignFree.Name = "assignFree";
			this.assignFree.Size = new System.Drawing.Size(188, 24);
			this.assignFree.Text = "自由指定";
			this.assignFree.Click += new System.EventHandler(this.assignFree_Click);
			// 
			// assignCoord
			// 
			this.assignCoord.Image = global::velmenex.TrimminGo.Properties.Resources.RulerHS;
			this.assignCoord.Name = "assignCoord";
			this.assignCoord.Size = new System.Drawing.Size(188, 24);
			this.assignCoord.Text = "座標指定...";
			this.assignCoord.Click += new System.EventHandler(this.assignCoord_Click);
			// 
			// assignHistory
			// 
			this.assignHistory.Image = global::velmenex.TrimminGo.Properties.Resources.History;
			this.assignHistory.Name = "assignHistory";
			this.assignHistory.Size = new System.Drawing.Size(188, 24);
			this.assignHistory.Text = "履歴から指定";
			// 
			// toolStripSeparator5
			// 
			this.toolStripSeparator5.Name = "toolStripSeparator5";
			this.toolStripSeparator5.Size = new System.Drawing.Size(185, 6);
			// 
			// assignPreset
			// 
			this.assignPreset.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripSeparator3,
            this.presetEditMenu});
			this.assignPreset.Image = global::velmenex.TrimminGo.Properties.Resources.favorites;
			this.assignPreset.Name = "assignPreset";
			this.assignPreset.Size = new System.Drawing.Size(188, 24);
			this.assignPreset.Text = "プリセット";
			// 
			// toolStripSeparator3
			// 
			this.toolStripSeparator3.Name = "toolStripSeparator3";
			this.toolStripSeparator3.Size = new System.Drawing.Size(125, 6);
			// 
			// presetEditMenu
			// 
			this.presetEditMenu.Name = "presetEditMenu";
			this.presetEditMenu.Size = new System.Drawing.Size(128, 24);
			this.presetEditMenu.Text = "設定...";
			this.presetEditMenu.Click += new System.EventHandler(this.presetEditMenu_Click);
			// 
			// panel1
			// 
			this.panel1.AutoScroll = true;
			this.panel1.Controls.Add(this.pictureBox);
			this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panel1.Location = new System.Drawing.Point(0, 30);
			this.panel1.Margin = new System.Windows.Forms.Padding(4);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(1032, 616);
			this.panel1.TabIndex = 3;
			// 
			// pictureBox
			// 
			this.pictureBox.ContextMenuStrip = this.contextMenu;
			this.pictureBox.Location = new System.Drawing.Point(0, 0);
			this.pictureBox.Margin = new System.Windows.Forms.Padding(4);
			this.pictureBox.MinimumSize = new System.Drawing.Size(320, 240);
			this.pictureBox.Name = "pictureBox";
			this.pictureBox.Size = new System.Drawing.Size(458, 362);
			this.pictureBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
			this.pictureBox.TabIndex = 2;
			this.pictureBox.TabStop = false;
			this.pictureBox.Visible = false;
			this.pictureBox.Paint += new System.Windows.Forms.PaintEventHandler(this.pictureBox_Paint);
			this.pictureBox.DoubleClick += new System.EventHandler(this.pictureBox_DoubleClick);
			this.pictureBox.MouseClick += new System.Windows.Forms.MouseEventHandler(this.pictureBox_MouseClick);
			this.pictureBox.MouseMove += new System.Windows.Forms.MouseEventHandler(this.pictureBox_MouseMove);
			// 
			// statusStrip
			// 
			this.statusStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripStatusLabel1,
            this.trimingCoordLabel,
            this.toolStripStatusLabel2,
            this.tipLabel,
            this.toolStripStatusLabel3,
            this.fileFormatLabel});
			this.statusStrip.Location = new System.Drawing.Point(0, 646);
			this.statusStrip.Name = "statusStrip";
			this.statusStrip.Padding = new System.Windows.Forms.Padding(1, 0, 19, 0);
			this.statusStrip.Size = new System.Drawing.Size(1032, 24);
			this.statusStrip.TabIndex = 4;
			this.statusStrip.Text = "statusStrip1";
			// 
			// toolStripStatusLabel1
			// 
			this.toolStripStatusLabel1.Name = "toolStripStatusLabel1";
			this.toolStripStatusLabel1.Size = new System.Drawing.Size(119, 19);
			this.toolStripStatusLabel1.Text = "トリミング座標:";
			// 
			// trimingCoordLabel
			// 
			this.trimingCoordLabel.Name = "trimingCoordLabel";
			this.trimingCoordLabel.Size = new System.Drawing.Size(56, 19);
			this.trimingCoordLabel.Text = "(0 , 0)";
			// 
			// toolStripStatusLabel2
			// 
			this.toolStripStatusLabel2.Name = "toolStripStatusLabel2";
			this.toolStripStatusLabel2.Size = new System.Drawing.Size(15, 19);
			this.toolStripStatusLabel2.Text = "|";
			// 
			// tipLabel
			// 
			this.tipLabel.Name = "tipLabel";
			this.tipLabel.Size = new System.Drawing.Size(0, 19);
			// 
			// toolStripStatusLabel3
			// 
			this.toolStripStatusLabel3.Name = "toolStripStatusLabel3";
			this.toolStripStatusLabel3.Size = new System.Drawing.Size(104, 19);
			this.toolStripStatusLabel3.Text = "ファイル形式:";
			// 
			// fileFormatLabel
			// 
			this.fileFormatLabel.Name = "fileFormatLabel";
			this.fileFormatLabel.Size = new System.Drawing.Size(14, 19);
			this.fileFormatLabel.Text = " ";
			// 
			// MainForm
			// 
			this.AllowDrop = true;
			this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 15F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(1032, 670);
			this.Controls.Add(this.panel1);
			this.Controls.Add(this.statusStrip);
			this.Controls.Add(this.toolStrip1);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.KeyPreview = true;
			this.Margin = new System.Windows.Forms.Padding(4);
			this.Name = "MainForm";
			this.Text = "TrimminGo!";
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.MainForm_FormClosing);
			this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.MainForm_FormClosed);
			this.Load += new System.EventHandler(this.MainForm_Load);
			this.DragDrop += new System.Windows.Forms.DragEventHandler(this.MainForm_DragDrop);
			this.DragEnter += new System.Windows.Forms.DragEventHandler(this.MainForm_DragEnter);
			this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.MainForm_KeyDown);
			this.toolStrip1.ResumeLayout(false);
			this.toolStrip1.PerformLayout();
			this.contextMenu.ResumeLayout(false);
			this.panel1.ResumeLayout(false);
			this.panel1.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox)).EndInit();
			this.statusStrip.ResumeLayout(false);
			this.statusStrip.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();

		}

		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.ToolStrip toolStrip1;
		private System.Windows.Forms.ToolStripLabel toolStripLabel1;
		private System.Windows.Forms.ToolStripTextBox trimingSizeWidth;
		private System.Windows.Forms.ToolStripLabel toolStripLabel2;
		private System.Windows.Forms.ToolStripTextBox trimingSizeHeight;
		private System.Windows.Forms.SaveFileDialog saveFileDialog1;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
		private System.Windows.Forms.ToolStripComboBox scaleFactor;
		private System.Windows.Forms.ToolStripLabel toolStripLabel5;
		private System.Windows.Forms.ContextMenuStrip contextMenu;
		private System.Windows.Forms.ToolStripMenuItem trimNow;
		private System.Windows.Forms.ToolStripMenuItem assignHistory;
		private System.Windows.Forms.ToolStripMenuItem assignPreset;
		private System.Windows.Forms.ToolStripMenuItem presetEditMenu;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
		private System.Windows.Forms.ToolStripMenuItem assignFree;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator5;
		private System.Windows.Forms.ToolStripMenuItem assignCoord;
		private System.Windows.Forms.PictureBox pictureBox;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.StatusStrip statusStrip;
		private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel1;
		private System.Windows.Forms.ToolStripStatusLabel trimingCoordLabel;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator6;
		private System.Windows.Forms.ToolStripButton configButton;
		private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel2;
		private System.Windows.Forms.ToolStripStatusLabel tipLabel;
		private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel3;
		private System.Windows.Forms.ToolStripStatusLabel fileFormatLabel;
		private System.Windows.Forms.ToolStripButton toolStripButton1;
		private System.Windows.Forms.ToolStripButton openFileButton;
		private System.Windows.Forms.OpenFileDialog openFileDialog1;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator8;
		private System.Windows.Forms.ToolStripButton assignFreeToolButton;
		private System.Windows.Forms.ToolStripButton assignCoordToolButton;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator7;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator9;
		private System.Windows.Forms.ToolStripButton filterEditButton;
		private System.Windows.Forms.ToolStripDropDownButton assignPresetToolButton;
		private System.Windows.Forms.ToolStripDropDownButton assignHistoryToolButton;
		private System.Windows.Forms.ToolStripMenuItem presetEditToolButton;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
		#endregion

		/// <summary>
		/// ApplyConfig runs before the scale combo box has items, so its refreshScaleFactorList
		/// call returns at once; initScaleFactorBox then fills the items and selects one. That
		/// selection raises SelectedIndexChanged, which calls showImage, and showImage does nothing
		/// while no image is loaded.
		/// </summary>
		private void MainForm_Load(object sender, System.EventArgs e)
		{
			Config config = Config.Load(CONFIG_FILE);
			ApplyConfig(config);
			initScaleFactorBox();

			refreshPresetMenu();

			this.Filters = FilterCollection.Load(FILTERS_FILE);

			((ToolStripDropDownMenu)this.assignHistory.DropDown).ShowImageMargin = false;
			((ToolStripDropDownMenu)this.assignPreset.DropDown).ShowImageMargin = false;
			((ToolStripDropDownMenu)this.assignPresetToolButton.DropDown).ShowImageMargin = false;
			((ToolStripDropDownMenu)this.assignHistoryToolButton.DropDown).ShowImageMargin = false;
		}

		/// <summary>
		/// Persists the state that Load read: settings, presets and filters.
		/// </summary>
		private void MainForm_FormClosed(object sender, System.Windows.Forms.FormClosedEventArgs e)
		{
			this.Config.Save(CONFIG_FILE);
			Preset.Save();
			this.Filters.Save(FILTERS_FILE);
		}

		private void MainForm_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
		{
			if (this.currentImage != null)
			{
				this.currentImage.Dispose();
			}
		}

		/// <summary>
		/// Only file drops get the Copy effect. Any other data leaves Effect at None, so Windows
		/// refuses the drop.
		/// </summary>
		private void MainForm_DragEnter(object sender, System.Windows.Forms.DragEventArgs e)
		{
			if (e.Data.GetDataPresent(DataFormats.FileDrop))
				e.Effect = DragDropEffects.Copy;
		}

		private void MainForm_DragDrop(object sender, System.Windows.Forms.DragEventArgs e)
		{
			if(e.Data.GetDataPresent(DataFormats.FileDrop))
			{
				string[] files = (string[])e.Data.GetData(DataFormats.FileDrop);

				// Only the first dropped file is used. A file that is not a Bitmap image is
				// ignored silently by openFile.
				if (files.Length > 0 && File.Exists(files[0]))
				{
					openFile(files[0]);
					e.Effect = DragDropEffects.Copy;
				}
				
			}
		}

		/// <summary>
		/// KeyPreview is set, so the form sees keys before its controls. In free mode, Escape
		/// re-applies the stored point, which restores the label that MouseMove had overwritten,
		/// and leaves the mode. Otherwise each arrow key moves the crop point by one pixel without
		/// adding a history entry.
		/// </summary>
		private void MainForm_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			if (this.assignFreeMode)
			{
				if (e.KeyCode == Keys.Escape)
				{
					this.setTrimingCoord(this.Config.TrimingCoord, false);
					this.setAssignFreeMode(false);
				}
			}
			else
			{
				if (e.KeyCode == Keys.Up)
				{
					this.setTrimingCoord(new Point(this.Config.TrimingCoord.X, this.Config.TrimingCoord.Y - 1), false);
				}
				else if (e.KeyCode == Keys.Down)
				{
					this.setTrimingCoord(new Point(this.Config.TrimingCoord.X, this.Config.TrimingCoord.Y + 1), false);
				}
				else if (e.KeyCode == Keys.Left)
				{
					this.setTrimingCoord(new Point(this.Config.TrimingCoord.X - 1,this.Config.TrimingCoord.Y), false);
				}
				else if (e.KeyCode == Keys.Right)
				{
					this.setTrimingCoord(new Point(this.Config.TrimingCoord.X + 1, this.Config.TrimingCoord.Y), false);
				}
			}
		}

		/// <summary>
		/// A load failure and a non-Bitmap result (for example a metafile) both leave bitmap null,
		/// so the current image, title and file name stay as they were. Image.FromFile keeps the
		/// file locked until the bitmap is disposed.
		/// </summary>
		private void openFile(string filename)
		{
			Bitmap bitmap = null;

			try
			{
				bitmap = System.Drawing.Image.FromFile(filename) as Bitmap;
			}
			catch
			{
			}

			//画像だったら更新
			if (bitmap != null)
			{
				this.currentFileName = filename;

				this.Text = String.Format(TITLE_FORMAT, filename);
				if (this.currentImage != null)
				{
					this.currentImage.Dispose();
				}

				this.currentImage = bitmap;
				this.showImage();
			}
		}

		/// <summary>
		/// Scale factors from 1 to 99 draw a reduced copy with integer sizes: a 1000×800 image at
		/// 37% becomes 370×296. Any other value shows a full-size copy. Because every later step
		/// reads pictureBox.Image, crop coordinates and sizes are in these displayed pixels.
		/// </summary>
		private void showImage()
		{
			if(currentImage != null)
			{
				pictureBox.Visible = true;
				// The shown image is always a copy of currentImage, so the previous one is released.
				if (pictureBox.Image != null)
					pictureBox.Image.Dispose();

				//縮小
				if (this.Config.ScaleFactor < 100 && this.Config.ScaleFactor > 0)
				{
					Bitmap scaleImage = new Bitmap(currentImage.Width * Config.ScaleFactor / 100, currentImage.Height * Config.ScaleFactor / 100);
					using (Graphics g = Graphics.FromImage(scaleImage))
					{
						g.DrawImage(currentImage, new Rectangle(Point.Empty, scaleImage.Size));
						pictureBox.Image = scaleImage;
					}
				}
				else
				{
					// A 32-bit copy, because libgdiplus does not draw 24-bit images (JPEG) in a PictureBox.
					pictureBox.Image = new Bitmap(currentImage);
				}
			}
		}

		/// <summary>
		/// The source is the displayed bitmap, so the output is always TrimingSize pixels taken
		/// from the scaled view. With a 458-pixel-wide view, X 400 and width 150 give Right 550,
		/// which is greater than 458, so a message box is shown and nothing is saved. Only the
		/// right and bottom edges are compared.
		/// </summary>
		private void doTrim()
		{
			//トリミング範囲の計算
			Rectangle destRect = new Rectangle(this.Config.TrimingCoord, this.Config.TrimingSize);

			Bitmap srcImage = pictureBox.Image as Bitmap;
			if (srcImage == null)
				return;

			//トリミング範囲が画像範囲にかかってないか
			if (destRect.Right > srcImage.Width || destRect.Bottom > srcImage.Height)
			{
				MessageBox.Show("トリミング範囲が画像範囲外にあります．設定し直してください．", "トリミング", MessageBoxButtons.OK, MessageBoxIcon.Error);
				return;
			}

			//トリミング実行 → アルファチャンネル付32ビット画像としてdestImageに
			using (Bitmap destImage = new Bitmap(this.Config.TrimingSize.Width, this.Config.TrimingSize.Height, PixelFormat.Format32bppArgb))
			{
				using (Graphics g = Graphics.FromImage(destImage))
				{
					g.DrawImage(
						srcImage,
						new Rectangle(Point.Empty, destRect.Size),
						destRect,
						GraphicsUnit.Pixel
						);

					// Enabled filters run in collection order on the same Graphics after the copy,
					// so each one draws over the cropped pixels. Each filter receives the FileInfo
					// of the loaded file.
					foreach (FilterBase filter in this.Filters)
					{
						FileInfo fi = new FileInfo(this.currentFileName);
						if (filter.Enabled)
							filter.Filter(g, destImage.Size, fi);
					}
				}

				//確認
				if (this.Config.ShowConfirmDialog)
				{
					using (ConfirmDialog cd = new ConfirmDialog())
					{
						cd.SetImage(destImage);

						DialogResult dr = cd.ShowDialog();

						// Any result other than OK ends here, and the using block disposes the
						// cropped bitmap without saving it.
						if (dr != DialogResult.OK)
						{
							return;
						}
					}
				}

				//保存
				saveFileDialog1.OverwritePrompt= true;
				saveFileDialog1.AddExtension = true;
				// The suggested name is the source name without its extension; DefaultExt and
				// AddExtension then add the extension of the chosen format.
				saveFileDialog1.FileName = Path.GetFileNameWithoutExtension(this.currentFileName);

				//saveDialog で使うファイルの種類
				FileFormat ff;
				// Auto uses the format of the loaded file, not of the displayed (possibly scaled) bitmap.
				if (this.Config.FileFormat == FileFormat.Auto)
					ff = FileFormatUtil.GetFileFormat(currentImage.RawFormat);
				else
					ff = this.Config.FileFormat;
				saveFileDialog1.DefaultExt = FileFormatUtil.GetDefaultExtenstion(ff);
				// Produces the one-entry dialog filter "description|extensions" for the single
				// format that will be written.
				saveFileDialog1.Filter = String.Format("{0}|{1}", FileFormatUtil.GetDescription(ff), FileFormatUtil.GetDialogExtenstions(ff));

				if (saveFileDialog1.ShowDialog() == DialogResult.OK)
				{
					destImage.Save(saveFileDialog1.FileName, FileFormatUtil.GetImageFormat(ff));
				}
			}

		}

		/// <summary>
		/// When the point is recorded, entries with the same point are first removed from both
		/// history lists. The new entry then goes to the top of the context menu and to the end of
		/// the toolbar list, so the two lists show opposite orders. Each history item's Tag is a
		/// Point, which the casts depend on.
		/// </summary>
		private void setTrimingCoord(Point value, bool addToHistory)
		{
			//履歴に追加
			if (addToHistory)
			{
				//重複していたら履歴から削除
				//メニュー
				for (int i = 0; i < this.assignHistory.DropDownItems.Count; i++)
				{
					Point itemPoint = (Point)this.assignHistory.DropDownItems[i].Tag;
					if (value.Equals(itemPoint))
					{
						this.assignHistory.DropDownItems.RemoveAt(i);
					}
				}
				//ツールバー
				for (int i = 0; i < this.assignHistoryToolButton.DropDownItems.Count; i++)
				{
					Point itemPoint = (Point)this.assignHistoryToolButton.DropDownItems[i].Tag;
					if (value.Equals(itemPoint))
					{
						this.assignHistoryToolButton.DropDownItems.RemoveAt(i);
					}
				}

				ToolStripMenuItem item = new ToolStripMenuItem(String.Format("(X:{0:0}, Y:{1:0})", value.X, value.Y));
				item.Tag = value;
				// Choosing a history entry records it again, which moves it to the newest
				// position.
				item.Click += (o, e) => this.setTrimingCoord((Point)((ToolStripItem)o).Tag, true);
				this.assignHistory.DropDownItems.Insert(0, item);

				// The toolbar entry forwards its click to the menu item, so both lists share one
				// handler.
				ToolStripMenuItem button = getMenuItemClone(item);
				this.assignHistoryToolButton.DropDownItems.Add(button);

				//必要に応じて古い方を削除
				int num = this.assignHistory.DropDownItems.Count - 10;
				for (int j = 0; j < num; j++)
				{
					this.assignHistory.DropDownItems.RemoveAt(this.assignHistory.DropDownItems.Count - 1);
					this.assignHistoryToolButton.DropDownItems.RemoveAt(0);
				}
			}

			// Every path that sets the point ends here: the point is stored, the status label is
			// updated and the mask is repainted.
			this.Config.TrimingCoord = value;
			this.updateTrimingCoordLabel(this.Config.TrimingCoord);
			this.pictureBox.Invalidate();
		}

		/// <summary>
		/// Only Text and Tag are copied; the clone has no image and gets its behaviour by calling
		/// PerformClick on the source item.
		/// </summary>
		private ToolStripMenuItem getMenuItemClone(ToolStripMenuItem item)
		{
			ToolStripMenuItem cloneItem = new ToolStripMenuItem();
			cloneItem.Text = item.Text;
			cloneItem.Tag = item.Tag;
			cloneItem.Click += (o, e) => item.PerformClick();
			return cloneItem;
		}

		private void updateTrimingCoordLabel(Point coord)
		{
			this.trimingCoordLabel.Text = String.Format("({0:0} , {1:0})", coord.X, coord.Y);
		}

		private void updateFileFormatLabel(FileFormat value)
		{
			this.fileFormatLabel.Text = FileFormatUtil.GetDescription(value);
		}
#region pictureBox
		/// <summary>
		/// Centres the rectangle on the cursor and clamps it inside the displayed image. For a
		/// 150×150 rectangle on a 458×362 image with the cursor at (440,100), x becomes 365; since
		/// 365+150 &gt; 457, x becomes 458-150-1 = 307, and y stays 25. The label shows the
		/// candidate point, not the one stored in Config.
		/// </summary>
		private void pictureBox_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			if (pictureBox.Image != null && assignFreeMode)
			{
				int x = e.Location.X - this.Config.TrimingSize.Width / 2;
				int y = e.Location.Y - this.Config.TrimingSize.Height / 2;

				//範囲内に収める
				if (x < 0)
				{
					x = 0;
				}
				else if(x + this.Config.TrimingSize.Width > pictureBox.Image.Width - 1)
				{
					x = pictureBox.Image.Width - this.Config.TrimingSize.Width - 1;
				}

				if (y < 0)
				{
					y = 0;
				}
				else if (y + this.Config.TrimingSize.Height > pictureBox.Image.Height - 1)
				{
					y = pictureBox.Image.Height - this.Config.TrimingSize.Height - 1;
				}

				this.mousePos = new Point(x, y);
				pictureBox.Invalidate();
				updateTrimingCoordLabel(this.mousePos);
			}
		}

		/// <summary>
		/// A left click in free mode commits the candidate point with history. A right click in
		/// either mode re-applies the stored point and leaves free mode.
		/// </summary>
		private void pictureBox_MouseClick(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			if (this.assignFreeMode && e.Button == MouseButtons.Left)
			{
				setTrimingCoord(mousePos, true);
				setAssignFreeMode(false);
			}
			else if (e.Button == MouseButtons.Right)
			{
				setTrimingCoord(this.Config.TrimingCoord, false);
				setAssignFreeMode(false);
			}
		}

		/// <summary>
		/// XOR of the whole image with the crop rectangle fills everything except the rectangle
		/// with the mask colour at MaskAlpha opacity. The frame is then drawn on the rectangle's
		/// border.
		/// </summary>
		private void pictureBox_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
		{
			if (pictureBox.Image != null)
			{
				Graphics g = e.Graphics;

				using (SolidBrush sBrush = new SolidBrush(Color.FromArgb(this.Config.MaskAlpha, this.Config.MaskColor)))
				using (Pen sPen = new Pen(this.Config.FrameColor))
				{
					//トリミング補助範囲を表示
					//座標指定モードなら指定点から，自由指定モードならクリック位置から
					Point tempPoint = this.assignFreeMode ? this.mousePos : this.Config.TrimingCoord;

					Region region = new Region(new Rectangle(Point.Empty, pictureBox.Image.Size));
					Rectangle rect = new Rectangle(tempPoint.X, tempPoint.Y, this.Config.TrimingSize.Width, this.Config.TrimingSize.Height);

					region.Xor(rect);

					g.FillRegion(sBrush, region);
					g.DrawRectangle(sPen, rect);
					region.Dispose();
				}
			}
		}
#endregion

		#region トリミングサイズ
		//picture box にダブルクリックで実行
		private void pictureBox_DoubleClick(object sender, System.EventArgs e)
		{
			doTrim();
		}

		/// <summary>
		/// The handlers are detached while writing. Otherwise setting the width would fire
		/// trimingSize_TextChanged, which would store the new width together with the old height
		/// text into Config before the height line reads Config.TrimingSize.Height.
		/// </summary>
		private void refreshTrimingSizeBox()
		{
			trimingSizeWidth.TextChanged -= new EventHandler(this.trimingSize_TextChanged);
			trimingSizeHeight.TextChanged -= new EventHandler(this.trimingSize_TextChanged);
			trimingSizeWidth.Text = this.Config.TrimingSize.Width.ToString();
			trimingSizeHeight.Text = this.Config.TrimingSize.Height.ToString();
			trimingSizeWidth.TextChanged += new EventHandler(this.trimingSize_TextChanged);
			trimingSizeHeight.TextChanged += new EventHandler(this.trimingSize_TextChanged);
		}

		//リサイズ
		private void trimingSize_TextChanged(object sender, System.EventArgs e)
		{
			// Text that does not parse leaves 0, so an empty box makes that dimension 0 at once.
			// trimingSize_Validating rejects non-positive values only when focus leaves the box.
			int width = 0, height = 0;
			int.TryParse(trimingSizeWidth.Text, out width);
			int.TryParse(trimingSizeHeight.Text, out height);

			this.Config.TrimingSize = new Size(width, height);
			pictureBox.Invalidate();
		}

		private void trimingSize_Validating(object sender, System.ComponentModel.CancelEventArgs e)
		{
			int i;
			if (!int.TryParse((sender as ToolStripTextBox).Text, out i) || i <= 0)
			{
				MessageBox.Show("0 以上の数値を入力してください", "TrimingSize", MessageBoxButtons.OK, MessageBoxIcon.Error);
				e.Cancel = true;
			}
		}
#endregion
#region ScaleFactor
		/// <summary>
		/// The fixed items are followed by a plain string placeholder in the last slot.
		/// refreshScaleFactorList checks every slot except that last one.
		/// </summary>
		private void initScaleFactorBox()
		{
			scaleFactor.Items.AddRange(ScaleFactor.Items);
			scaleFactor.Items.Add("ユーザー定義");
			this.refreshScaleFactorList();
		}
		private void refreshScaleFactorList()
		{
			if (scaleFactor.Items.Count == 0)
				return;

			bool found = false;
			// If several fixed items match, the last match stays selected.
			for (int i = 0; i < scaleFactor.Items.Count - 1; i++)
			{
				if (((ScaleFactor)scaleFactor.Items[i]).Value.Equals(this.Config.ScaleFactor))
				{
					scaleFactor.SelectedIndex = i;
					found = true;
				}
			}
			if (!found)
			{
				// If no fixed item matches, the last slot is replaced with an item holding the
				// current value, e.g. "37%", and then selected, so that SelectedIndexChanged reads
				// the new value and not the one the slot held before.
				//ユーザー定義を更新
				scaleFactor.Items[scaleFactor.Items.Count - 1] = new ScaleFactor() { Value = Config.ScaleFactor, Text = String.Format("{0}%", Config.ScaleFactor) };
				scaleFactor.SelectedIndex = scaleFactor.Items.Count - 1;
			}
		}

		private void scaleFactor_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// The string placeholder is not a ScaleFactor, so choosing it before it has been
			// replaced changes nothing.
			if(scaleFactor.SelectedItem is ScaleFactor)
			{
				ScaleFactor scaleFactorItem = (ScaleFactor)scaleFactor.SelectedItem;
				this.Config.ScaleFactor = scaleFactorItem.Value;
				this.showImage();
			}
		}
#endregion
#region openFile
		private void openFileButton_Click(object sender, System.EventArgs e)
		{
			openFileDialog1.Filter = OPEN_FILE_FILTER;
			if (openFileDialog1.ShowDialog() == DialogResult.OK)
			{
				this.openFile(openFileDialog1.FileName);
			}
		}
#endregion
#region assignMenu

		private void assignFreeToolButton_Click(object sender, System.EventArgs e)
		{
			this.setAssignFreeMode(true);
		}

		private void assignCoordToolButton_Click(object sender, System.EventArgs e)
		{
			this.doAssginCoord();
		} 

		private void assignHistoryToolButton_ButtonClick(object sender, System.EventArgs e)
		{

		}

		//自由指定
		private void assignFree_Click(object sender, System.EventArgs e)
		{
			setAssignFreeMode(true);
		}

		//トリミング実行
		private void trimNow_Click(object sender, System.EventArgs e)
		{
			doTrim();
		}

		//座標指定
		private void assignCoord_Click(object sender, System.EventArgs e)
		{
			doAssginCoord();
		}

		/// <summary>
		/// The dialog starts at the current point. Only OK commits the new point, and it is
		/// recorded in history.
		/// </summary>
		private void doAssginCoord()
		{
			using (CoordInputForm dialog = new CoordInputForm())
			{
				dialog.Coord = this.Config.TrimingCoord;
				if (dialog.ShowDialog() == DialogResult.OK)
				{
					this.setTrimingCoord(dialog.Coord,true);
				}
			}
		}

		//自由指定モードに入る/抜ける
		private void setAssignFreeMode(bool value)
		{
			if (value)
			{
				// The context menu is removed in free mode so that a right click cancels the
				// selection in pictureBox_MouseClick instead of opening the menu.
				pictureBox.ContextMenuStrip = null;
			}
			else
			{
				pictureBox.ContextMenuStrip = this.contextMenu;
			}
			this.assignFreeMode = value;
		}

		#endregion

		/// <summary>
		/// Shared state that almost every handler reads. It is null until ApplyConfig runs in Load.
		/// </summary>
		public Config Config { get; set; }

		private void configButton_Click(object sender, System.EventArgs e)
		{
			// The dialog receives this form, which exposes Config and ApplyConfig.
			using (ConfigDialog configDialog = new ConfigDialog(this))
			{
				configDialog.ShowDialog(this);
			}
		}

		/// <summary>
		/// Changes the passed object itself: the scale is clamped to 5..100, so 150 becomes 100 and
		/// 0 becomes 5. Config is assigned before the refresh calls because each of them reads
		/// this.Config.
		/// </summary>
		public void ApplyConfig(Config config)
		{
			//※画面ドラッグ中のコンフィグ変更呼び出し
			//特に面倒くさい処理は置かないで．

			//サイズに上限・下限を設定
			if (config.ScaleFactor > 100)
			{
				config.ScaleFactor = 100;
			}
			else if(config.ScaleFactor < 5)
			{
				config.ScaleFactor = 5;
			}

			this.Config = config;

			//エリア座標表示を更新
			updateTrimingCoordLabel(this.Config.TrimingCoord);

			//ステータスバーのファイルフォーマット表示を更新
			this.updateFileFormatLabel(this.Config.FileFormat);

			//スケールファクターを更新 
			this.refreshScaleFactorList();

			//サイズを更新
			this.refreshTrimingSizeBox();

			//領域表示を更新
			pictureBox.Invalidate();

		}

		private void presetEditMenu_Click(object sender, System.EventArgs e)
		{
			using (PresetWindow dialog = new PresetWindow())
			{
				// The editor gets a copy of the preset list plus the current point and size. OK
				// replaces the whole list. The menus are rebuilt even after Cancel.
				dialog.Init(Preset.DefinedItems.ToArray(), this.Config.TrimingCoord, this.Config.TrimingSize);

				if (dialog.ShowDialog() == DialogResult.OK)
				{
					Preset.DefinedItems.Clear();
					Preset.DefinedItems.AddRange(dialog.GetItems());
				}
			}
			this.refreshPresetMenu();
		} 

		private void presetEditToolButton_Click(object sender, System.EventArgs e)
		{
			presetEditMenu.PerformClick();
		}

		/// <summary>
		/// Context menu layout is presets, then the separator, then the edit item, so items are
		/// removed from the top until the separator is reached. Toolbar layout is the edit item,
		/// then the separator, then presets, so everything from index 2 onward is removed.
		/// </summary>
		private void refreshPresetMenu()
		{
			//メニューをクリア
			int num = assignPreset.DropDownItems.Count;
			for (int i = 0; i < num; i++)
			{
				if (assignPreset.DropDownItems[0] is ToolStripSeparator)
					break;
				else
					assignPreset.DropDownItems.RemoveAt(0);
			}

			//ツールバーからも
			num = this.assignPresetToolButton.DropDownItems.Count - 2;
			for (int i = 0; i < num; i++)
			{
				this.assignPresetToolButton.DropDownItems.RemoveAt(2);
			}

			int index = 0;
			Preset.DefinedItems.ForEach(preset =>
			{
				ToolStripMenuItem item = new ToolStripMenuItem();
				item.Text = preset.ToString();
				item.Tag = preset;
				// The size is set first and mirrored into the text boxes (their handlers are
				// detached there). The point is then recorded in history, which repaints with both
				// values.
				item.Click += (o, e) =>
				{
					this.Config.TrimingSize = preset.Size;
					this.refreshTrimingSizeBox();
					this.setTrimingCoord(preset.Coord,true);
				};
				// Inserting at an increasing index keeps the presets above the separator in list
				// order, and appending to the toolbar keeps the same order there.
				this.assignPreset.DropDownItems.Insert(index++, item);

				//ツールバーにも
				var button = getMenuItemClone(item);
				this.assignPresetToolButton.DropDownItems.Add(button);

			}
			);
		}

		public FilterCollection Filters { get; set; }

		private void filterEditButton_Click(object sender, EventArgs e)
		{
			using (FilterDialog filterDialog = new FilterDialog(this.Filters))
			{
				// The collection is replaced only on OK; otherwise the current filters stay in
				// use.
				if (filterDialog.ShowDialog(this) == DialogResult.OK)
				{
					this.Filters = filterDialog.Filters;
				}	
			}
		}
	}
}
