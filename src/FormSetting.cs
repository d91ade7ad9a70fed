using System;



using System.IO;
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

    /// <summary>
    /// The bar's settings as the settings file keeps them. A missing file gives the defaults:
    /// the documents folder, JPEG, balloon on, open-image off.
    /// </summary>
    [XmlRoot("Setting")]
    public class SettingFile
    {
        public string ImgSaveTo_FolderPath = Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments);
        /// <summary>0 as the copyboard sent it, 1 JPEG, 2 PNG, 3 PDF.</summary>
        public int SavePrm = 1;
        public bool ShowBalloon = true;
        public bool OpenImage = false;

        public static SettingFile Read(string path) {
            if (!File.Exists(path)) {
                return new SettingFile();
            }
            using (FileStream stream = File.OpenRead(path)) {
                return (SettingFile)new XmlSerializer(typeof(SettingFile)).Deserialize(stream);
            }
        }

        public void Write(string path) {
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            using (FileStream stream = File.Create(path)) {
                new XmlSerializer(typeof(SettingFile)).Serialize(stream, this);
            }
        }
    }
}
