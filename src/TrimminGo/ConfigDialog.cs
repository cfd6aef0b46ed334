using System;
using System.Windows.Forms;
using System.Drawing;
namespace velmenex.TrimminGo
{
    /// <summary>
    /// TrimminGoの設定を編集するウィンドウです。
    /// </summary>
    public class ConfigDialog : Form
    {
        //設定を反映するメインウィンドウ
        MainForm mainForm;
        //ダイアログを開いたときの設定（キャンセルで元に戻す）
        Config originalConfig;

        private System.ComponentModel.IContainer components = null;
        private PropertyGrid propertyGrid;
        private Panel panel1;
        private Button cancel;
        private Button ok;

        /// <summary>
        /// ConfigDialogクラスの新しいインスタンスを初期化します。
        /// </summary>
        /// <param name="mainForm">設定を反映するメインウィンドウ。</param>
        public ConfigDialog(MainForm mainForm)
        {
            this.InitializeComponent();
            this.mainForm = mainForm;
            this.originalConfig = mainForm.Config;
            this.propertyGrid.SelectedObject = mainForm.Config.Clone();
        }

        private void propertyGrid_PropertyValueChanged(object s, PropertyValueChangedEventArgs e)
        {
            //編集中の設定をすぐにメインウィンドウへ反映する
            this.mainForm.ApplyConfig((Config)this.propertyGrid.SelectedObject);
        }

        private void ConfigDialog_FormClosed(object sender, FormClosedEventArgs e)
        {
            // MainForm does not look at the result, so a cancel puts the earlier Config back here.
            if (this.DialogResult != DialogResult.OK)
            {
                this.mainForm.ApplyConfig(this.originalConfig);
            }
        }

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージリソースが破棄される場合はtrue、破棄されない場合はfalse。</param>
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
            this.propertyGrid = new PropertyGrid();
            this.panel1 = new Panel();
            this.cancel = new Button();
            this.ok = new Button();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // propertyGrid
            // 
            this.propertyGrid.Dock = DockStyle.Fill;
            this.propertyGrid.Location = new Point(0, 0);
            this.propertyGrid.Name = "propertyGrid";
            this.propertyGrid.Size = new Size(389, 432);
            this.propertyGrid.TabIndex = 0;
            this.propertyGrid.PropertyValueChanged += new PropertyValueChangedEventHandler(this.propertyGrid_PropertyValueChanged);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.cancel);
            this.panel1.Controls.Add(this.ok);
            this.panel1.Dock = DockStyle.Bottom;
            this.panel1.Location = new Point(0, 432);
            this.panel1.Margin = new Padding(4);
            this.panel1.Name = "panel1";
            this.panel1.Size = new Size(389, 33);
            this.panel1.TabIndex = 1;
            // 
            // cancel
            // 
            this.cancel.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Right)));
            this.cancel.DialogResult = DialogResult.Cancel;
            this.cancel.Location = new Point(279, 4);
            this.cancel.Margin = new Padding(4);
            this.cancel.Name = "cancel";
            this.cancel.Size = new Size(107, 25);
            this.cancel.TabIndex = 24;
            this.cancel.Text = "キャンセル";
            // 
            // ok
            // 
            this.ok.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Right)));
            this.ok.DialogResult = DialogResult.OK;
            this.ok.Location = new Point(164, 4);
            this.ok.Margin = new Padding(4);
            this.ok.Name = "ok";
            this.ok.Size = new Size(107, 25);
            this.ok.TabIndex = 23;
            this.ok.Text = "保存";
            // 
            // ConfigDialog
            // 
            this.AcceptButton = this.ok;
            this.AutoScaleDimensions = new SizeF(8F, 15F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.CancelButton = this.cancel;
            this.ClientSize = new Size(389, 465);
            this.ControlBox = false;
            this.Controls.Add(this.propertyGrid);
            this.Controls.Add(this.panel1);
            this.Margin = new Padding(4);
            this.MinimumSize = new Size(394, 364);
            this.Name = "ConfigDialog";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "設定";
            this.FormClosed += new FormClosedEventHandler(this.ConfigDialog_FormClosed);
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
