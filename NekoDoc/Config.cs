/*
 * Keeps the application's settings as string entries in the appSettings section of the
 * executable's configuration file, through one shared instance that the static load creates. load
 * opens the file. init then adds a default entry for each missing key, reads the numbered template
 * entries into a list, saves if anything was added, and records the licence check result. Each
 * setter writes only when the value differs, then calls Save. Save rewrites the numbered template
 * entries from the list and writes the whole file. INSTANCE stays null until load has run.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Windows.Forms;

namespace NekoDoc
{
    /// <summary>
    /// アプリケーション全体の設定値の管理クラス
    /// アプリケーション起動時にアプリケーションフォルダ内のapp.configから読み込む
    /// </summary>
    public class Config
    {
        // プロパティキー
        private static readonly string SHEET_SOFT = "SheetSoft";
        private static readonly string LOAD_FOLDER = "LoadFolder";
        private static readonly string EXPORT_FOLDER = "ExportFolder";
        private static readonly string DEFAULT_FILE = "DefaultFile";
        private static readonly string READ_ALL_SHEETS = "readAllSheets";
        private static readonly string KEY_OPEN = "KeyOpen";
        private static readonly string KEY_CLOSE = "KeyClose";
        private static readonly string LISENSE_KEY = "LisenseKey";

        /// <summary>
        /// Format for the numbered template keys: index 0 gives "template0" and index 1 gives
        /// "template1". The numbers must run on from 0, because reading stops at the first missing
        /// one.
        /// </summary>
        private static readonly string TEMPLATE_FORM = "template{0}";

        // シングルトンオブジェクト
        private static Config instance;

        // app.configの内容
        private AppSettingsSection section;

        // sectionを持つ設定ファイル(MonoのConfigurationElementにはCurrentConfigurationが無いため保持する)
        private System.Configuration.Configuration configuration;

        /// <summary>
        /// Filled by init and written back by Save. The getter hands out this same list, so changes
        /// made through it reach the file only on the next Save.
        /// </summary>
        private List<string> templateFiles = new List<string>();

        // シングルトンオブジェクトの取得
        public static Config INSTANCE
        {
            get { return instance; }
        }

        // 表ソフト
        public string SheetSoft
        {
            get
            {
                // A missing key makes Settings return null and this line throw. init adds every
                // key read here, so the getters work only after init has run.
                return section.Settings[SHEET_SOFT].Value;
            }
            set
            {
                // Comparing with the current value means an unchanged value causes no file write.
                // A null value throws here, because Equals is called on it.
                if (false == value.Equals(SheetSoft))
                {
                    section.Settings[SHEET_SOFT].Value = value;
                    Save();
                }
            }
        }

        // 入力ファイルフォルダ(デフォルト)
        public string LoadFolder
        {
            get
            {
                return section.Settings[LOAD_FOLDER].Value;
            }
            set
            {
                if ( false == value.Equals(LoadFolder))
                {
                    section.Settings[LOAD_FOLDER].Value = value;
                    Save();
                }
            }
        }

        // 出力ファイルフォルダ
        public string ExportFolder
        {
            get
            {
                return section.Settings[EXPORT_FOLDER].Value;
            }
            set
            {
                if (false == value.Equals(ExportFolder))
                {
                    section.Settings[EXPORT_FOLDER].Value = value;
                    Save();
                }
            }
        }

        // 置き換え対象ファイル
        public string DefaultFile
        {
            get
            {
                return section.Settings[DEFAULT_FILE].Value;
            }
            set
            {
                if (false == value.Equals(DefaultFile))
                {
                    section.Settings[DEFAULT_FILE].Value = value;
                    Save();
                }
            }
        }

        // 全テンプレートを置き換え
        public bool ReadAllSheets
        {
            get
            {
                // The value is stored as text such as "True". bool.Parse throws on any text that
                // is not a boolean word, for example an empty value edited into the file.
                return bool.Parse(section.Settings[READ_ALL_SHEETS].Value);
            }
            set
            {
                if (value != bool.Parse(section.Settings[READ_ALL_SHEETS].Value))
                {
                    section.Settings[READ_ALL_SHEETS].Value = value.ToString();
                    Save();
                }
            }
        }

        /// <summary>
        /// 置き換え対象とする書式の開始文字列
        /// </summary>
        public string KeyOpen
        {
            get
            {
                return section.Settings[KEY_OPEN].Value;
            }
            set
            {
                if (false == value.Equals(KeyOpen))
                {
                    section.Settings[KEY_OPEN].Value = value;
                    Save();
                }
            }
        }

        /// <summary>
        /// 置き換え対象とする書式の終了文字列
        /// </summary>
        public string KeyClose
        {
            get
            {
                return section.Settings[KEY_CLOSE].Value;
            }
            set
            {
                if (false == value.Equals(KeyClose))
                {
                    section.Settings[KEY_CLOSE].Value = value;
                    Save();
                }
            }
        }

        /// <summary>
        /// 項目名を書式化する
        /// </summary>
        /// <param name="name">項目名</param>
        /// <returns>書式化済み項目名</returns>
        public string getKey(string name)
        {
            // Example: with the defaults "[[" and "]]", getKey("name") gives "[[name]]".
            return string.Format("{0}{1}{2}", KeyOpen, name, KeyClose);
        }

        // ライセンスキー
        public string LisenseKey
        {
            get
            {
                return section.Settings[LISENSE_KEY].Value;
            }
            set
            {
                // Uses string inequality, so a null value is compared instead of throwing as in
                // the setters above.
                if (value != section.Settings[LISENSE_KEY].Value)
                {
                    section.Settings[LISENSE_KEY].Value = value;
                    Save();
                }
            }
        }

        // ライセンス済みか
        public bool Lisensed{ get; set; }

        // 現在のテンプレートファイル
        // 文字列置き換え時に使うテンプレートファイルのフォルダパスのリスト
        public List<string> TemplateFiles
        {
            get
            {
                return templateFiles;
            }
            set
            {
                // A list of a different length is adopted and saved. With the same length, the
                // elements are compared in order, and any mismatch adopts the new list. An
                // identical list leaves both the stored reference and the file untouched.
                if (value.Count != templateFiles.Count)
                {
                    templateFiles = value;
                    Save();
                    return;
                }
                for (int i = 0; i < value.Count; i++ )
                {
                    if (false == templateFiles[i].Equals(value[i]))
                    {
                        templateFiles = value;
                        Save();
                    }
                }
            }
        }

        /// <summary>
        /// app.configから設定値を取得する
        /// </summary>
        public static void load()
        {
            // Opens the configuration file that belongs to the running executable.
            System.Configuration.Configuration config =
                ConfigurationManager.OpenExeConfiguration(Application.ExecutablePath);
            instance = new Config();
            instance.configuration = config;
            instance.init(config.AppSettings);
        }

        /// <summary>
        /// app.configから設定値を取得する
        /// </summary>
        /// <param name="section"></param>
        public void init(AppSettingsSection section)
        {
            this.section = section;
            // Set when any default entry is added, so init writes the file at the end only if it
            // changed something.
            bool save = false;
            // 未設定項目はデフォルト値
            if (null == this.section.Settings[LOAD_FOLDER])
            {
                // A missing input or output folder defaults to the application's startup folder.
                this.section.Settings.Add(LOAD_FOLDER, Application.StartupPath);
                save = true;
            }
            if (null == this.section.Settings[EXPORT_FOLDER])
            {
                this.section.Settings.Add(EXPORT_FOLDER, Application.StartupPath);
                save = true;
            }
            if (null == this.section.Settings[DEFAULT_FILE])
            {
                this.section.Settings.Add(DEFAULT_FILE, string.Empty);
                save = true;
            }
            if (null == this.section.Settings[KEY_OPEN])
            {
                this.section.Settings.Add(KEY_OPEN, @"[[");
                save = true;
            }
            if (null == this.section.Settings[KEY_CLOSE])
            {
                this.section.Settings.Add(KEY_CLOSE, @"]]");
                save = true;
            }
            if (null == this.section.Settings[LISENSE_KEY])
            {
                this.section.Settings.Add(LISENSE_KEY, string.Empty);
                save = true;
            }
            if (null == this.section.Settings[READ_ALL_SHEETS])
            {
                this.section.Settings.Add(READ_ALL_SHEETS, true.ToString());
                save = true;
            }
            if (null == this.section.Settings[SHEET_SOFT])
            {
                this.section.Settings.Add(SHEET_SOFT, string.Empty);
                save = true;
            }

            // テンプレート置き換えフォルダをリストに読み込む
            int i = 0;
            // Reads template0, template1 and onward until the first missing number, so a gap hides
            // every later entry. Example: if only template0 and template2 exist, the list gets one
            // item.
            while (true)
            {
                string key = string.Format(TEMPLATE_FORM, i);
                if (null == this.section.Settings[key])
                {
                    break;
                }
                templateFiles.Add(this.section.Settings[key].Value);
                i++;
            }
            // デフォルト項目の保存
            if (save)
            {
                // Save rewrites the numbered entries from templateFiles. It must therefore run
                // after the loop above has filled the list; run earlier, it would delete the
                // stored entries.
                Save();
            }
            // ライセンスチェック
            Lisensed = Lisense.CheckKey(LisenseKey);
        }

        /// <summary>
        /// 現在の設定値を保存する
        /// </summary>
        public void Save()
        {
            // テンプレートフォルダリストの保存
            int i = 0;
            // Removes every numbered entry first, so a shorter list leaves no stale keys. Example:
            // going from three items to one removes template1 and template2.
            while (true)
            {
                string key = string.Format(TEMPLATE_FORM, i);
                if (null == section.Settings[key])
                {
                    break;
                }
                section.Settings.Remove(key);
                i++;
            }
            for (i = 0; i < templateFiles.Count; i++)
            {
                string key = string.Format(TEMPLATE_FORM, i);
                // Stores list index i under the key "template{i}", adding the entry or updating
                // it.
                if (null == section.Settings[key])
                {
                    section.Settings.Add(key, templateFiles[i]);
                }
                else
                {
                    section.Settings[key].Value = templateFiles[i];
                }
            }
            // Writes the whole configuration, including the other settings already changed in the
            // section.
            configuration.Save();
        }    
    }
}
