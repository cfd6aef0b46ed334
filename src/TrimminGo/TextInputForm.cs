using System;
using System.Windows.Forms;
using System.Drawing;
namespace velmenex.TrimminGo
{
    /// <summary>
    /// 文字列を入力するウィンドウです。
    /// </summary>
    public class TextInputForm : Form
    {
        private System.ComponentModel.IContainer components = null;
        private TextBox textBox;
        private Button cancel;
        private Button ok;

        /// <summary>
        /// TextInputFormクラスの新しいインスタンスを初期化します。
        /// </summary>
        public TextInputForm()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// 入力された文字列を取得または設定します。
        /// </summary>
        public string InputtedText
        {
            get { return this.textBox.Text; }
            set { this.textBox.Text = value; }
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
            this.textBox = new TextBox();
            this.cancel = new Button();
            this.ok = new Button();
            this.SuspendLayout();
            // 
            // textBox
            // 
            this.textBox.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right)));
            this.textBox.Location = new Point(12, 12);
            this.textBox.Margin = new Padding(4);
            this.textBox.Name = "textBox";
            this.textBox.Size = new Size(325, 22);
            this.textBox.TabIndex = 0;
            // 
            // cancel
            // 
            this.cancel.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Right)));
            this.cancel.DialogResult = DialogResult.Cancel;
            this.cancel.Location = new Point(230, 44);
            this.cancel.Margin = new Padding(4);
            this.cancel.Name = "cancel";
            this.cancel.Size = new Size(107, 25);
            this.cancel.TabIndex = 2;
            this.cancel.Text = "キャンセル";
            // 
            // ok
            // 
            this.ok.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Right)));
            this.ok.DialogResult = DialogResult.OK;
            this.ok.Location = new Point(115, 44);
            this.ok.Margin = new Padding(4);
            this.ok.Name = "ok";
            this.ok.Size = new Size(107, 25);
            this.ok.TabIndex = 1;
            this.ok.Text = "OK";
            // 
            // TextInputForm
            // 
            this.AcceptButton = this.ok;
            this.AutoScaleDimensions = new SizeF(8F, 15F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.CancelButton = this.cancel;
            this.ClientSize = new Size(349, 80);
            this.Controls.Add(this.textBox);
            this.Controls.Add(this.ok);
            this.Controls.Add(this.cancel);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.Margin = new Padding(4);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "TextInputForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "文字列入力";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
