/*
 * Shows one clickable banner inside an embedded browser control. Setting the target link or the
 * image address, or calling Init with both, rebuilds an HTML page that holds a single image link.
 * When that page asks to open a new window, the request is cancelled and the address is passed to
 * Process.Start instead.
 */
using System.Windows.Forms;

namespace NekoDoc
{
    /// <summary>
    /// アフィリエイト広告を表示するパネル
    /// </summary>
    public class AffiliatePanel : WebBrowser
    {
        // 対象のURL
        private string urlTarget;
        public string URL_TARGET
        {
            get { return urlTarget; }
            set
            {
                urlTarget = value;
                // Each setter rebuilds the page, but InitDocument does nothing until both
                // addresses are set, so the order in which they are assigned does not matter.
                InitDocument();
            }
        }
        // 広告画像URL
        private string urlImage;
        public string URL_IMAGE
        {
            get { return urlImage; }
            set
            {
                urlImage = value;
                InitDocument();
            }
        }

        public AffiliatePanel()
        {
            NewWindow += OnNewWindow;
            ScrollBarsEnabled = false; // スクロールバーの非表示
        }


        /// <summary>
        /// Assigns the fields directly so the page is built once, not once per property setter.
        /// </summary>
        public void Init(string urlTarget, string urlImage)
        {
            this.urlTarget = urlTarget;
            this.urlImage = urlImage;

            InitDocument();
        }

        /// <summary>
        /// 表示ドキュメントの作成
        /// </summary>
        private void InitDocument()
        {
            if (urlTarget == null || urlImage == null)
            {
                return;
            }
            // The anchor has a target attribute, so a click asks for a new window and raises the
            // NewWindow event handled below.
            DocumentText = "<html><body><center><a href=\"" + urlTarget + "\" target=\"blank\">"
                + "<img src=\"" + urlImage + "\" border=\"0\">"
                + "</img></a></center></body></html>";
        }

        /// <summary>
        /// 広告クリック時の挙動
        /// 広告リンクをデフォルトブラウザに表示
        /// </summary>
        private void OnNewWindow(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (urlTarget != null)
            {
                e.Cancel = true;
                System.Diagnostics.Process.Start(urlTarget);
                return;
            }
            // With no stored target, only the first link of the current document is opened and the
            // request is cancelled. With no links, the event is left uncancelled.
            if (null != Url)
            {
                foreach (HtmlElement link in Document.Links)
                {
                    System.Diagnostics.Process.Start(link.GetAttribute("href"));
                    e.Cancel = true;
                    return;
                }
            }
        }
    }
}
