using System;
using System.Windows.Forms;
using System.Drawing;
namespace velmenex.TrimminGo
{
    /// <summary>
    /// トリミング範囲の座標を入力するウィンドウです。
    /// </summary>
    public class CoordInputForm : Form
    {
        private System.ComponentModel.IContainer components = null;
        private Label xLabel;
        private NumericUpDown xBox;
        private Label yLabel;
        private NumericUpDown yBox;
        private Button cancel;
        private Button ok;

        /// <summary>
        /// CoordInputFormクラスの新しいインスタンスを初期化します。
        /// </summary>
        public CoordInputForm()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// トリミング範囲の左上端の座標を取得または設定します。
        /// </summary>
        public Point Coord
        {
            get { return new Point((int)this.xBox.Value, (int)this.yBox.Value); }
            set
            {
                this.xBox.Value = value.X;
                this.yBox.Value = value.Y;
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
            this.xLabel = new Label();
            this.xBox = new NumericUpDown();
            this.yLabel = new Label();
            this.yBox = new NumericUpDown();
            this.cancel = new Button();
            this.ok = new Button();
            ((System.ComponentModel.ISupportInitialize)(this.xBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.yBox)).BeginInit();
            this.SuspendLayout();
            // 
            // xLabel
            // 
            this.xLabel.AutoSize = true;
            this.xLabel.Location = new Point(12, 14);
            this.xLabel.Name = "xLabel";
            this.xLabel.Size = new Size(20, 15);
            this.xLabel.Text = "X:";
            // 
            // xBox
            // 
            this.xBox.Location = new Point(40, 12);
            this.xBox.Maximum = new decimal(99999);
            this.xBox.Minimum = new decimal(-99999);
            this.xBox.Name = "xBox";
            this.xBox.Size = new Size(80, 22);
            this.xBox.TabIndex = 0;
            // 
            // yLabel
            // 
            this.yLabel.AutoSize = true;
            this.yLabel.Location = new Point(136, 14);
            this.yLabel.Name = "yLabel";
            this.yLabel.Size = new Size(20, 15);
            this.yLabel.Text = "Y:";
            // 
            // yBox
            // 
            this.yBox.Location = new Point(164, 12);
            this.yBox.Maximum = new decimal(99999);
            this.yBox.Minimum = new decimal(-99999);
            this.yBox.Name = "yBox";
            this.yBox.Size = new Size(80, 22);
            this.yBox.TabIndex = 1;
            // 
            // cancel
            // 
            this.cancel.DialogResult = DialogResult.Cancel;
            this.cancel.Location = new Point(137, 44);
            this.cancel.Margin = new Padding(4);
            this.cancel.Name = "cancel";
            this.cancel.Size = new Size(107, 25);
            this.cancel.TabIndex = 3;
            this.cancel.Text = "キャンセル";
            // 
            // ok
            // 
            this.ok.DialogResult = DialogResult.OK;
            this.ok.Location = new Point(22, 44);
            this.ok.Margin = new Padding(4);
            this.ok.Name = "ok";
            this.ok.Size = new Size(107, 25);
            this.ok.TabIndex = 2;
            this.ok.Text = "OK";
            // 
            // CoordInputForm
            // 
            this.AcceptButton = this.ok;
            this.AutoScaleDimensions = new SizeF(8F, 15F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.CancelButton = this.cancel;
            this.ClientSize = new Size(256, 80);
            this.Controls.Add(this.xLabel);
            this.Controls.Add(this.xBox);
            this.Controls.Add(this.yLabel);
            this.Controls.Add(this.yBox);
            this.Controls.Add(this.ok);
            this.Controls.Add(this.cancel);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "CoordInputForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "座標指定";
            ((System.ComponentModel.ISupportInitialize)(this.xBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.yBox)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
