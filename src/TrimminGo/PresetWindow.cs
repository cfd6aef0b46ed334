/*
 * Modal dialog for editing a list of trimming presets. The caller passes the presets and the
 * current trimming rectangle to Init, shows the dialog, and reads back the edited list in display
 * order with GetItems. The add button creates a preset from the rectangle captured at Init, after
 * asking for a name. Double-clicking an entry renames it, and the other buttons remove it or move
 * it up or down. Only the OK and Cancel buttons set the dialog result, which the caller checks
 * before using GetItems.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Drawing;
namespace velmenex.TrimminGo
{
    /// <summary>
    /// TrimminGoのプリセットを設定するウィンドウです。
    /// </summary>
    public class PresetWindow : Form
    {
        //現在のトリミング範囲の座標
        Point currentCoord;
        //現在のトリミング範囲のサイズ（幅、高さ）
        Size currentSize;

        private System.ComponentModel.IContainer components = null;
        private ToolStrip toolStrip1;
        private ToolStripButton removeButton;
        private ToolStripButton addButton;
        private ToolStripButton upButton;
        private ToolStripButton downButton;
        private ToolStripSeparator toolStripSeparator1;
        private Panel panel1;
        private Button cancel;
        private Button ok;
        private ListBox listBox;

        /// <summary>
        /// PresetWindowクラスの新しいインスタンスを初期化します。
        /// </summary>
        public PresetWindow()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// このウィンドウを初期化します。
        /// </summary>
        /// <param name="presets">設定するプリセットの配列。</param>
        /// <param name="currentCoord">現在のトリミング範囲の座標情報。</param>
        /// <param name="currentSize">現在のトリミング範囲のサイズ情報。</param>
        public void Init(Preset[] presets, Point currentCoord, Size currentSize)
        {
            // Appends to whatever the list already holds, so calling Init twice accumulates
            // entries.
            this.listBox.Items.AddRange(presets);
            // Captured here so every later add uses the rectangle as it was when the dialog
            // opened.
            this.currentCoord = currentCoord;
            this.currentSize = currentSize;
        }

        /// <summary>
        /// 編集後のプリセットの配列を取得します。
        /// </summary>
        /// <returns>編集後のプリセットの配列。</returns>
        public Preset[] GetItems()
        {
            // Every item is cast back to Preset. This holds because Init and the handlers only
            // ever insert Preset instances.
            var presetList = new List<Preset>();
            foreach (var item in listBox.Items)
            {
                presetList.Add((Preset)item);
            }
            return presetList.ToArray();
        }

        #region ツールストリップボタンのイベントハンドラ

        private void addButton_Click(object sender, EventArgs e)
        {
            using (var input = new TextInputForm())
            {
                //プリセット名の入力ウィンドウを表示する
                input.Text = "プリセット名入力";
                if (input.ShowDialog() == DialogResult.OK)
                {
                    var name = input.InputtedText;
                    // Coord and Size come from the values saved at Init, not from any live
                    // trimming state.
                    var preset = new Preset { Name = name, Coord = currentCoord, Size = this.currentSize };

                    // Inserts before the selected entry. With index 2 selected, the new preset
                    // takes index 2 and the old entry moves to 3.
                    if (listBox.SelectedIndex >= 0)
                    {
                        //選択されている項目の位置に挿入する
                        listBox.Items.Insert(listBox.SelectedIndex, preset);
                    }
                    else
                    {
                        //リストの末尾に追加する
                        listBox.Items.Add(preset);
                    }
                }
            }
        }

        private void listBox_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            if (listBox.SelectedItem != null)
            {
                Preset p = (Preset)listBox.SelectedItem;

                using (var input = new TextInputForm())
                {
                    //プリセット名の入力ウィンドウを表示する
                    input.Text = "プリセット名編集";
                    input.InputtedText = p.Name;
                    if (input.ShowDialog() == DialogResult.OK)
                    {
                        // The entry is replaced through the indexer, which makes the list box
                        // redraw it with the new name. Coord and Size are carried over unchanged.
                        this.listBox.Items[this.listBox.SelectedIndex] = new Preset { Name = input.InputtedText, Coord = p.Coord, Size = p.Size };
                    }
                }
            }
        }

        private void removeButton_Click(object sender, EventArgs e)
        {
            if (listBox.SelectedIndex >= 0)
            {
                // With nothing selected (index -1), the click does nothing.
                listBox.Items.RemoveAt(listBox.SelectedIndex);
            }
        }

        private void upButton_Click(object sender, EventArgs e)
        {
            // The first entry cannot move up. For example, index 3 is removed and reinserted at 2,
            // and the selection follows it so repeated clicks keep moving the same preset.
            if (listBox.SelectedIndex > 0)
            {
                int i = listBox.SelectedIndex;
                var item = listBox.Items[i];
                listBox.Items.RemoveAt(i);
                listBox.Items.Insert(i - 1, item);
                listBox.SelectedIndex = i - 1;
            }
        }

        private void downButton_Click(object sender, EventArgs e)
        {
            // The last entry cannot move down, and an empty selection is ignored.
            if (listBox.SelectedIndex >= 0 && listBox.SelectedIndex < listBox.Items.Count - 1)
            {
                int i = listBox.SelectedIndex;
                var item = listBox.Items[i];
                listBox.Items.RemoveAt(i);
                listBox.Items.Insert(i + 1, item);
                listBox.SelectedIndex = i + 1;
            }
        }

        #endregion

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

        /// <summary>
        /// Designer layout. The ok and cancel buttons set DialogResult and are the Accept and
        /// Cancel buttons, so Enter and Esc close the dialog. With ControlBox off, the title bar
        /// has no close button.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PresetWindow));
            this.toolStrip1 = new ToolStrip();
            this.addButton = new ToolStripButton();
            this.removeButton = new ToolStripButton();
            this.toolStripSeparator1 = new ToolStripSeparator();
            this.upButton = new ToolStripButton();
            this.downButton = new ToolStripButton();
            this.panel1 = new Panel();
            this.cancel = new Button();
            this.ok = new Button();
            this.listBox = new ListBox();
            this.toolStrip1.SuspendLayout();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // toolStrip1
            // 
            this.toolStrip1.Items.AddRange(new ToolStripItem[] {
            this.addButton,
            this.removeButton,
            this.toolStripSeparator1,
            this.upButton,
            this.downButton});
            this.toolStrip1.Location = new Point(0, 0);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new Size(389, 25);
            this.toolStrip1.TabIndex = 1;
            this.toolStrip1.Text = "toolStrip1";
            // 
            // addButton
            // 
            this.addButton.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.addButton.Image = ((Image)(resources.GetObject("addButton.Image")));
            this.addButton.ImageTransparentColor = Color.Magenta;
            this.addButton.Name = "addButton";
            this.addButton.Size = new Size(23, 22);
            this.addButton.Text = "現在のトリミング範囲を追加";
            this.addButton.Click += new EventHandler(this.addButton_Click);
            // 
            // removeButton
            // 
            this.removeButton.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.removeButton.Image = ((Image)(resources.GetObject("removeButton.Image")));
            this.removeButton.ImageTransparentColor = Color.Magenta;
            this.removeButton.Name = "removeButton";
            this.removeButton.Size = new Size(23, 22);
            this.removeButton.Text = "選択したプリセットを削除";
            this.removeButton.Click += new EventHandler(this.removeButton_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new Size(6, 25);
            // 
            // upButton
            // 
            this.upButton.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.upButton.Image = ((Image)(resources.GetObject("upButton.Image")));
            this.upButton.ImageTransparentColor = Color.Magenta;
            this.upButton.Name = "upButton";
            this.upButton.Size = new Size(23, 22);
            this.upButton.Text = "上に移動";
            this.upButton.Click += new EventHandler(this.upButton_Click);
            // 
            // downButton
            // 
            this.downButton.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.downButton.Image = ((Image)(resources.GetObject("downButton.Image")));
            this.downButton.ImageTransparentColor = Color.Magenta;
            this.downButton.Name = "downButton";
            this.downButton.Size = new Size(23, 22);
            this.downButton.Text = "下に移動";
            this.downButton.Click += new EventHandler(this.downButton_Click);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.cancel);
            this.panel1.Controls.Add(this.ok);
            this.panel1.Dock = DockStyle.Bottom;
            this.panel1.Location = new Point(0, 332);
            this.panel1.Margin = new Padding(4);
            this.panel1.Name = "panel1";
            this.panel1.Size = new Size(389, 33);
            this.panel1.TabIndex = 27;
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
            // listBox
            // 
            this.listBox.Dock = DockStyle.Fill;
            this.listBox.FormattingEnabled = true;
            this.listBox.ItemHeight = 15;
            this.listBox.Location = new Point(0, 25);
            this.listBox.Margin = new Padding(4);
            this.listBox.Name = "listBox";
            this.listBox.ScrollAlwaysVisible = true;
            this.listBox.Size = new Size(389, 307);
            this.listBox.TabIndex = 28;
            this.listBox.MouseDoubleClick += new MouseEventHandler(this.listBox_MouseDoubleClick);
            // 
            // PresetWindow
            // 
            this.AcceptButton = this.ok;
            this.AutoScaleDimensions = new SizeF(8F, 15F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.CancelButton = this.cancel;
            this.ClientSize = new Size(389, 365);
            this.ControlBox = false;
            this.Controls.Add(this.listBox);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.toolStrip1);
            this.Margin = new Padding(4);
            this.MinimumSize = new Size(394, 364);
            this.Name = "PresetWindow";
            this.ShowIcon = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "プリセットの設定";
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
