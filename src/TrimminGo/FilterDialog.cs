using System;
using System.Windows.Forms;
using System.Drawing;
using velmenex.TrimminGo.Filter;
namespace velmenex.TrimminGo
{
    /// <summary>
    /// 画像に施すフィルターを設定するウィンドウです。
    /// </summary>
    public class FilterDialog : Form
    {
        private System.ComponentModel.IContainer components = null;
        private ToolStrip toolStrip1;
        private ToolStripDropDownButton addButton;
        private ToolStripButton removeButton;
        private ListBox listBox;
        private PropertyGrid propertyGrid;
        private Panel panel1;
        private Button cancel;
        private Button ok;

        /// <summary>
        /// FilterDialogクラスの新しいインスタンスを初期化します。
        /// </summary>
        /// <param name="filters">編集するフィルターのコレクション。キャンセルで元に戻せるようにコピーを編集します。</param>
        public FilterDialog(FilterCollection filters)
        {
            this.InitializeComponent();
            foreach (FilterBase filter in filters)
            {
                this.listBox.Items.Add(filter.Clone());
            }
        }

        /// <summary>
        /// 編集後のフィルターのコレクションを取得します。
        /// </summary>
        public FilterCollection Filters
        {
            get
            {
                var filters = new FilterCollection();
                foreach (FilterBase filter in this.listBox.Items)
                {
                    filters.Add(filter);
                }
                return filters;
            }
        }

        #region イベントハンドラ

        private void addItem_Click(object sender, EventArgs e)
        {
            //メニュー項目のTagに入っている型のフィルターを末尾に追加する
            var filter = (FilterBase)Activator.CreateInstance((Type)((ToolStripItem)sender).Tag);
            this.listBox.Items.Add(filter);
            this.listBox.SelectedItem = filter;
        }

        private void removeButton_Click(object sender, EventArgs e)
        {
            // SelectedIndex is -1 when nothing is selected.
            if (listBox.SelectedIndex >= 0)
            {
                listBox.Items.RemoveAt(listBox.SelectedIndex);
            }
        }

        private void listBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.propertyGrid.SelectedObject = listBox.SelectedItem;
        }

        private void propertyGrid_PropertyValueChanged(object s, PropertyValueChangedEventArgs e)
        {
            // The grid shows the selected filter. Setting it again makes the ListBox redraw its
            // text, such as a changed Text.
            listBox.Items[listBox.SelectedIndex] = listBox.SelectedItem;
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

        private void InitializeComponent()
        {
            this.toolStrip1 = new ToolStrip();
            this.addButton = new ToolStripDropDownButton();
            this.removeButton = new ToolStripButton();
            this.listBox = new ListBox();
            this.propertyGrid = new PropertyGrid();
            this.panel1 = new Panel();
            this.cancel = new Button();
            this.ok = new Button();
            this.toolStrip1.SuspendLayout();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // toolStrip1
            // 
            this.toolStrip1.Items.AddRange(new ToolStripItem[] {
            this.addButton,
            this.removeButton});
            this.toolStrip1.Location = new Point(0, 0);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new Size(589, 25);
            this.toolStrip1.TabIndex = 1;
            this.toolStrip1.Text = "toolStrip1";
            // 
            // addButton
            // 
            this.addButton.DisplayStyle = ToolStripItemDisplayStyle.Text;
            this.addButton.DropDownItems.AddRange(new ToolStripItem[] {
            new ToolStripMenuItem("指定文字列", null, this.addItem_Click) { Tag = typeof(TextDrawingFilter) },
            new ToolStripMenuItem("ファイル名", null, this.addItem_Click) { Tag = typeof(FilenameDrawingFilter) },
            new ToolStripMenuItem("現在日時", null, this.addItem_Click) { Tag = typeof(DateTimeDrawingFilter) },
            new ToolStripMenuItem("ファイル作成日時", null, this.addItem_Click) { Tag = typeof(CreationTimeDrawingFilter) },
            new ToolStripMenuItem("最終更新日時", null, this.addItem_Click) { Tag = typeof(LastWriteTimeDrawingFilter) }});
            this.addButton.Name = "addButton";
            this.addButton.Text = "追加";
            // 
            // removeButton
            // 
            this.removeButton.DisplayStyle = ToolStripItemDisplayStyle.Text;
            this.removeButton.Name = "removeButton";
            this.removeButton.Text = "削除";
            this.removeButton.Click += new EventHandler(this.removeButton_Click);
            // 
            // listBox
            // 
            this.listBox.Dock = DockStyle.Left;
            this.listBox.FormattingEnabled = true;
            this.listBox.ItemHeight = 15;
            this.listBox.Location = new Point(0, 25);
            this.listBox.Margin = new Padding(4);
            this.listBox.Name = "listBox";
            this.listBox.Size = new Size(200, 407);
            this.listBox.TabIndex = 28;
            this.listBox.SelectedIndexChanged += new EventHandler(this.listBox_SelectedIndexChanged);
            // 
            // propertyGrid
            // 
            this.propertyGrid.Dock = DockStyle.Fill;
            this.propertyGrid.Location = new Point(200, 25);
            this.propertyGrid.Name = "propertyGrid";
            // Without categories: Mono's grid drops a category that holds a property of the same
            // name, such as 文字列 in TextDrawingFilter.
            this.propertyGrid.PropertySort = PropertySort.Alphabetical;
            this.propertyGrid.Size = new Size(389, 407);
            this.propertyGrid.TabIndex = 29;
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
            this.panel1.Size = new Size(589, 33);
            this.panel1.TabIndex = 27;
            // 
            // cancel
            // 
            this.cancel.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Right)));
            this.cancel.DialogResult = DialogResult.Cancel;
            this.cancel.Location = new Point(479, 4);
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
            this.ok.Location = new Point(364, 4);
            this.ok.Margin = new Padding(4);
            this.ok.Name = "ok";
            this.ok.Size = new Size(107, 25);
            this.ok.TabIndex = 23;
            this.ok.Text = "保存";
            // 
            // FilterDialog
            // 
            this.AcceptButton = this.ok;
            this.AutoScaleDimensions = new SizeF(8F, 15F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.CancelButton = this.cancel;
            this.ClientSize = new Size(589, 465);
            this.ControlBox = false;
            this.Controls.Add(this.propertyGrid);
            this.Controls.Add(this.listBox);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.toolStrip1);
            this.Margin = new Padding(4);
            this.MinimumSize = new Size(594, 364);
            this.Name = "FilterDialog";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "フィルターの設定";
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
