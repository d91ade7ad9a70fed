using System;



using System.Windows.Forms;
using System.Xml.Serialization;

namespace DrariTro
{
    public partial class FormSetting : Form
    {
        /// <summary>
        /// Controls are public so the caller reads path and format after ShowDialog; OK and Cancel
        /// close it through their DialogResult.
        /// </summary>
        public FormSetting() {
            InitializeComponent();
        }


        private void FormSetting_Load(object sender, EventArgs e) {

        }

        /// <summary>
        /// フォルダ参照ボタンのクリックイベント
        /// フォルダブラウズダイアログ表示し選択されたフォルダをテキストボックスに表示
        /// </summary>
        private void button_FilePath_SaveTo_Click(object sender, EventArgs e) {

            // ブラウズダイアログ生成
            FolderBrowserDialog fbd = new FolderBrowserDialog();
            // ブラウズダイアロの説明設定
            fbd.Description = label_Browse_Description.Text;
            // システム定ルートフォルダの選択
            fbd.SelectedPath = "";
            // NewFolderボタンを表示する
            fbd.ShowNewFolderButton = true;
            // 選択されたフォルダをテキストボックスに格納
            if (fbd.ShowDialog(this) == DialogResult.OK) {
                // Only on OK; cancelling the browser keeps the path already typed.
                textBox_FilePath_SaveTo.Text = fbd.SelectedPath;
            }
        }


    }
}
