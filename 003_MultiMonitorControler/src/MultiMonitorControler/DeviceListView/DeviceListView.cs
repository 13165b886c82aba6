/*
 * Fills a Windows Forms ListView with one large icon per device from a DeviceListCtl, keyed and
 * tagged by each device's instance id. A Show call stores the device list, image list and view it
 * is given, and ListViewShowProc then rebuilds the image list and the items from them. The image
 * list holds three plain icons (COM, USB, driver) followed by the same three with a highlight. An
 * item's image index plus DLV_ICON_SELECT_ON therefore points at its highlighted copy.
 * SetIconSelection moves items between the two halves to mark the selected item. Clear drops the
 * stored objects, so a later parameterless Show does nothing.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using MultiMonitorControler.DeviceInfomation;

namespace MultiMonitorControler.DeviceListView
{
    /// <summary>
    /// Deviceリストビューアイコンイメージのインデックスの値
    /// </summary>
    public enum DeviceListViewIconType : uint
    {
        /// <summary>
        /// These values follow the order in which addListViewImages adds the plain icons: COM 0,
        /// USB 1, driver 2. DLV_ICON_MAX equals 3, the count of icon kinds.
        /// </summary>
        DLV_ICON_COM    = 0,
        DLV_ICON_USB    = DLV_ICON_COM      + 1,
        DLV_ICON_DRIVER = DLV_ICON_USB      + 1,
        DLV_ICON_MAX    = DLV_ICON_DRIVER   + 1
    }

    /// <summary>
    /// Deviceリストビューアイコンイメージのインデックスの値(選択の場合)
    /// </summary>
    public enum DeviceListViewIconSelection : uint
    {
        DLV_ICON_SELECT_OFF = 0,                            // Off
        /// <summary>
        /// ON equals the icon count, 3, because the highlighted copies are added right after the
        /// three plain icons. For example, USB at 1 is shown highlighted at 4.
        /// </summary>
        DLV_ICON_SELECT_ON  = (uint)DeviceListViewIconType.DLV_ICON_MAX    // On
    }

    /// <summary>
    /// Deviceリストビューアイコンイメージのサイズの種別
    /// </summary>
    public enum DeviceListViewSizeType : uint
    {
        /// <summary>
        /// Chooses which resource image set addListViewImages loads; ListViewShowProc picks small
        /// when either icon dimension is at most DLV_SIZE_SMALL_RANGE.
        /// </summary>
        DLV_SIZE_NORMAL     = 0,                            // 通常サイズ
        DLV_SIZE_SMALL      = DLV_SIZE_NORMAL   + 1         // 小サイズ
    }

    public class DeviceListView
    {

        /// <summary>
        /// Device リストビュー用のアイコンサイズが通常サイズとみなされる下限の値
        /// </summary>
        private const int DLV_SIZE_SMALL_RANGE = 50;

        /// <summary>
        /// 制御するデバイスリスト
        /// </summary>
        private DeviceListCtl dlCtl;

        /// <summary>
        /// リストビューアイコンイメージ
        /// </summary>
        private ImageList DeviceImageList;

        /// <summary>
        /// リストビュー
        /// </summary>
        private ListView DeviceView;

        /// <summary>
        /// Icon size and the focus behaviour come from application settings, and names are always
        /// shown. Highlighting starts on. When the XP-only setting is set, it stays on only where
        /// the OS reports Windows NT version 5.1.
        /// </summary>
        public DeviceListView()
        {
            iconWidth = Properties.Settings.Default.DeviceViewImageSizeWidth;
            iconHeight = Properties.Settings.Default.DeviceViewImageSizeHeight;
            iconName = true;

            iconSelection = true;
            iconFocusLeaveOn = Properties.Settings.Default.IconChangeSelectionFocusLeave;
            if (Properties.Settings.Default.IconChangeSelectionXPOnly)
            {
                // 色を変更する場合がＸＰのみ。
                OperatingSystem os = Environment.OSVersion;
                if (PlatformID.Win32NT == os.Platform && 5 == os.Version.Major && 1 == os.Version.Minor)
                {
                    // ＯＳ：ＸＰである。
                    iconSelection = true;
                }
                else
                {
                    // ＯＳ：ＸＰではない。Vista or 7	
                    iconSelection = false;
                }

            }

        }

        /// <summary>
        /// DEVICEリスト用のアイコンの横サイズのプロパティを取得または設定する
        /// </summary>
        public int iconWidth { set; get; }
        /// <summary>
        /// DEVICEリスト用のアイコンの縦サイズのプロパティを取得または設定する
        /// </summary>
        public int iconHeight { set; get; }

        /// <summary>
        /// DEVICEリスト用のアイコンの名前を付けるのか否かのプロパティを取得または設定する
        /// </summary>
        public bool iconName { set; get; }

        /// <summary>
        /// DEVICEリスト用のアイコンの選択を変更するのか否か機能のプロパティを取得または設定する
        /// </summary>
        public bool iconSelection { set; get; }

        /// <summary>
        /// フォーカス（Focused）消失でも有効にするのか否かのプロパティを取得または設定する
        /// </summary>
        public bool iconFocusLeaveOn { set; get; }

        /// <summary>
        /// 元画像から指定サイズのサムネイル画像を作成します（Ｘ方向Ｙ方向のアスペクト比は保持されて作成されます）
        /// </summary>
        /// <param name="original">元画像</param>
        /// <param name="w">変換画像Ｘ方向サイズ</param>
        /// <param name="h">変換画像Ｙ方向サイズ</param>
        /// <returns>出来上がった画像</returns>
        private Image createThumbnail(Image original, int w, int h)
        {
            // Returns a new white-filled w by h bitmap that the caller owns and must dispose.
            Bitmap thumb = new Bitmap(w, h);
            Graphics g = Graphics.FromImage(thumb);
            g.FillRectangle(Brushes.White, 0, 0, w, h);
            float w1 = (float)w / (float)original.Width;
            float h1 = (float)h / (float)original.Height;
            // The smaller ratio makes the original fit whole and centred. Example: 100x50 into
            // 64x64 gives ratios 0.64 and 1.28, so the scale is 0.64. The result is a 64x32
            // drawing at (0,16), with white bands above and below.
            float scale = System.Math.Min(w1, h1);
            w1 = original.Width * scale;
            h1 = original.Height * scale;
            g.DrawImage(original, (w - w1) / 2, (h - h1) / 2, w1, h1);
            g.Dispose();
            return thumb;
        }

        /// <summary>
        /// 元画像に別画像を重ねた画像を作成します（重ねる画像のアスペクト比は保持されます）
        /// </summary>
        /// <param name="image1">元画像</param>
        /// <param name="image2">重ねる画像</param>
        /// <returns>出来上がった画像</returns>
        private Image createOverlay(Image image1, Image image2)
        {
            // The result keeps image1's size and content. image2 is scaled by the smaller ratio,
            // which enlarges it when it is smaller, and is centred on top. Example: 64x64 with a
            // 32x16 overlay gives ratios 2 and 4, so the scale is 2 and it is drawn 64x32 at
            // (0,16).
            int w = image1.Width;
            int h = image1.Height;
            Bitmap thumb = new Bitmap(image1);
            Graphics g = Graphics.FromImage(thumb);
            float w1 = (float)w / (float)image2.Width;
            float h1 = (float)h / (float)image2.Height;
            float scale = System.Math.Min(w1, h1);
            w1 = image2.Width * scale;
            h1 = image2.Height * scale;
            g.DrawImage(image2, (w - w1) / 2, (h - h1) / 2, w1, h1);
            g.Dispose();
            return thumb;
        }

        /// <summary>
        /// イメージリストにアイコンイメージを追加する
        /// </summary>
        /// <param name="original">追加したいイメージ</param>
        private void addListViewImage(Image original)
        {
            // Each icon is fitted to the ImageSize that ListViewShowProc sets before calling
            // addListViewImages, and the temporary thumbnail is disposed once it has been added.
            Image thumb = createThumbnail(original, DeviceImageList.ImageSize.Width, DeviceImageList.ImageSize.Height);
            DeviceImageList.Images.Add(thumb);
            thumb.Dispose();
        }


        /// <summary>
        /// イメージリストに選択されているアイコンイメージを追加する
        /// </summary>
        /// <param name="original">追加したいイメージ</param>
        private void addListViewSelectImage(Image original)
        {
            int w;
            int h;

            Image thumb = createThumbnail(original, DeviceImageList.ImageSize.Width, DeviceImageList.ImageSize.Height);

            Graphics g = Graphics.FromImage(thumb);

            // The setting is a percentage, and values above 100 count as 100. Example: 40 gives
            // alpha 255 × 0.40 = 102, a 40% opaque wash of the system highlight colour.
            int par = Properties.Settings.Default.IconChangeSelectionColorPar;
            int parAlpha = (int)(255.0 * (((100 < par) ? 100.0 : par) / 100.0));
            SolidBrush sb1 = new SolidBrush(Color.FromArgb(parAlpha, SystemColors.Highlight));

            w = 0;
            h = 0;
            int ww = thumb.Width;
            int hh = thumb.Height;

            // The rectangle spans the full thumbnail from (0,0), so the whole icon, padding
            // included, is tinted.
            g.FillRectangle(sb1, new Rectangle(w, h, ww, hh));
            sb1.Dispose();

            g.Dispose();

            DeviceImageList.Images.Add(thumb);
            thumb.Dispose();

        }

        /// <summary>
        /// イメージリストに選択されているアイコンイメージを追加する
        /// ※古いヴァージョン
        /// </summary>
        /// <param name="original">追加したいイメージ</param>
        private void addListViewSelectImage_OLD(Image original)
        {
            int w1;
            int h1;
            int w2;
            int h2;
            Image thumb;
            Graphics g;

            int penrange = 3;
            // This variant draws a 3-pixel, half-transparent blue border inside the thumbnail edge
            // instead of a full tint.
            Pen p = new Pen(Color.FromArgb(128, Color.Blue), penrange);

            thumb = createThumbnail(original, DeviceImageList.ImageSize.Width, DeviceImageList.ImageSize.Height);

            g = Graphics.FromImage(thumb);

            p.Alignment = PenAlignment.Inset;

            w1 = 0;
            h1 = 0;
            w2 = thumb.Width;
            h2 = thumb.Height;
            // For thumbnails of 50 pixels or less in either dimension, the rectangle is one pixel
            // narrower. Example: a 48x48 thumbnail gets a 47-wide, 48-high rectangle.
            if ((DLV_SIZE_SMALL_RANGE >= thumb.Width) || (DLV_SIZE_SMALL_RANGE >= thumb.Height))
            {
                w2--;
            }
            g.DrawRectangle(p, new Rectangle(w1, h1, w2, h2));

            DeviceImageList.Images.Add(thumb);
            thumb.Dispose();

        }

        /// <summary>
        /// リストビューアイコンイメージの追加処理
        /// </summary>
        /// <param name="ViewSize">アイコンイメージのサイズ</param>
        private void addListViewImages(DeviceListViewSizeType ViewSize)
        {
            // Adds the three plain icons, then the three highlighted ones, in
            // DeviceListViewIconType order, giving indices 0 to 5. Any other ViewSize value adds
            // nothing.
            switch (ViewSize)
            {
                case DeviceListViewSizeType.DLV_SIZE_NORMAL:
                    addListViewImage(Properties.Resources.COM);
                    addListViewImage(Properties.Resources.USB);
                    addListViewImage(Properties.Resources.Driver);
                    addListViewSelectImage(Properties.Resources.COM);
                    addListViewSelectImage(Properties.Resources.USB);
                    addListViewSelectImage(Properties.Resources.Driver);
                    break;
                case DeviceListViewSizeType.DLV_SIZE_SMALL:
                    addListViewImage(Properties.Resources.COM50);
                    addListViewImage(Properties.Resources.USB50);
                    addListViewImage(Properties.Resources.Driver50);
                    addListViewSelectImage(Properties.Resources.COM50);
                    addListViewSelectImage(Properties.Resources.USB50);
                    addListViewSelectImage(Properties.Resources.Driver50);
                    break;
            }
        }

        /// <summary>
        /// リストビュー表示処理
        /// </summary>
        /// <param name="_notUsed">デバイスが使用中の場合は非表示にするのか、の指示</param>
        private void ListViewShowProc(bool _notUsed)
        {

            // Releases the previous image list and items; any exception from this cleanup is
            // ignored and the rebuild continues.
            try
            {
                DeviceImageList.Dispose();
                DeviceView.Items.Clear();
            }
            catch
            {
            }

            int w = this.iconWidth;
            int h = this.iconHeight;

            // The size is applied before images are added, so the thumbnails are made at this
            // size. With MultiSelect off and HideSelection off, one selected item stays
            // highlighted even when the view loses focus.
            DeviceImageList.ImageSize = new Size(w, h);
            DeviceView.LargeImageList = DeviceImageList;

            DeviceView.MultiSelect = false;
            DeviceView.HideSelection = false;

            // BeginUpdate and EndUpdate bracket all additions, so the view repaints once.
            DeviceView.BeginUpdate();

            DeviceListViewSizeType t = DeviceListViewSizeType.DLV_SIZE_NORMAL;
            // Example: 48x64 has a width of at most 50, so the 50-pixel resource set is used;
            // 64x64 uses the normal set.
            if ((DLV_SIZE_SMALL_RANGE >= w) || (DLV_SIZE_SMALL_RANGE >= h))
            {
                t = DeviceListViewSizeType.DLV_SIZE_SMALL;
            }


            addListViewImages(t);

            int cnt = 0;
            DeviceListViewIconType iconType = DeviceListViewIconType.DLV_ICON_COM;

            for (int i = 0; i < dlCtl.getDeviceCount(); i++)
            {
                // With _notUsed set, devices for which getIndexToNotUsed returns true are left
                // out, so item positions can then differ from device indices.
                if (_notUsed)
                {
                    if (dlCtl.getIndexToNotUsed(i))
                    {
                        continue;
                    }
                }
                string devName = this.iconName ? dlCtl.GetListViewDevName(i) : "";

                // iconType carries over between devices. A type string other than USB, COM or
                // DRIVER keeps the previous device's icon, or COM for the first device.
                switch (dlCtl.getDeviceTypeStr(i))
                {
                    case "USB":
                        iconType = DeviceListViewIconType.DLV_ICON_USB;
                        break;
                    case "COM":
                        iconType = DeviceListViewIconType.DLV_ICON_COM;
                        break;
                    case "DRIVER":
                        iconType = DeviceListViewIconType.DLV_ICON_DRIVER;
                        break;
                }

                // The instance id is both the item key and its Tag, and GetIconKey reads it back
                // from Tag by item position.
                DeviceView.Items.Add(dlCtl.getIndexToInstId(i), devName, (int)iconType);
                DeviceView.Items[DeviceView.Items.Count - 1].Tag = dlCtl.getIndexToInstId(i);

                cnt++;
            }

            DeviceView.EndUpdate();

        }

        /// <summary>
        /// デバイスリストビュー内容をクリアする
        /// </summary>
        public void Clear()
        {
            // Drops the device list reference, disposes the image list and empties the view before
            // forgetting it. Afterwards the parameterless Show does nothing until Show is given
            // new objects.
            dlCtl = null;
            if (null != DeviceImageList)
            {
                DeviceImageList.Dispose();
                DeviceImageList = null;
            }
            if (null != DeviceView)
            {
                DeviceView.Items.Clear();
                DeviceView = null;
            }
        }

        /// <summary>
        /// デバイスリスト表示
        /// </summary>
        public void Show()
        {
            // Rebuilds from the objects stored by the last Show with arguments, without filtering
            // out devices.
            ShowProc(this.dlCtl, DeviceImageList, DeviceView, false);
        }

        /// <summary>
        /// デバイスリスト表示
        /// </summary>
        /// <param name="_dlCtl">デバイスリスト</param>
        /// <param name="_di">リストビューのイメージリスト</param>
        /// <param name="_dv">リストビュー</param>
        public void Show(DeviceListCtl _dlCtl, ImageList _di, ListView _dv)
        {
            ShowProc(_dlCtl, _di, _dv, false);
        }

        /// <summary>
        /// デバイスリスト表示
        /// </summary>
        /// <param name="_dlCtl">デバイスリスト</param>
        /// <param name="_di">リストビューのイメージリスト</param>
        /// <param name="_dv">リストビュー</param>
        public void Show(DeviceListCtl _dlCtl, ImageList _di, ListView _dv, bool _notUsed)
        {
            ShowProc(_dlCtl, _di, _dv, _notUsed);
        }

        private void ShowProc(DeviceListCtl _dlCtl, ImageList _di, ListView _dv, bool _notUsed)
        {
            // A null device list leaves the stored objects and the view untouched; otherwise all
            // three are replaced before the rebuild.
            if (null != _dlCtl)
            {
                this.dlCtl = _dlCtl;
                this.DeviceImageList = _di;
                this.DeviceView = _dv;
                ListViewShowProc(_notUsed);
            }
        }

        /// <summary>
        /// 指定アイコンに割りついているキー(InstanceId)を取得
        /// </summary>
        /// <param name="index">アイコンインデックス</param>
        /// <returns>キー(InstanceId)</returns>
        public string GetIconKey(int index)
        {
            if (null != DeviceView)
            {
                // A negative or too-large position, and a missing view, give an empty string
                // rather than an exception.
                if ((0 > index) || (DeviceView.Items.Count <= index))
                {
                    // オーバー範囲なので、空を返す
                    return "";
                }
                return (DeviceView.Items[index].Tag.ToString());
            }
            return "";
        }

        /// <summary>
        /// アイコン数取得
        /// </summary>
        /// <returns>アイコン数</returns>
        public int GetIconCount()
        {
            if (null != DeviceView)
            {
                return DeviceView.Items.Count;
            }
            return 0;
        }

        /// <summary>
        /// Highlights the item at index by switching it to its highlighted image and returns every
        /// other item to its plain image. It does nothing when iconSelection is off or no view is
        /// stored.
        /// </summary>
        public void SetIconSelection(int index)
        {
            if (!iconSelection)
            {
                // 強調表示機能を使いません
                return;
            }
            if (null != DeviceView)
            {
                // With iconFocusLeaveOn, the target item is highlighted only while the view has
                // focus and is unhighlighted otherwise. Without it, the target is always
                // highlighted.
                bool sw = (iconFocusLeaveOn) ? DeviceView.Focused : true;
                for (int i = 0; i < DeviceView.Items.Count; i++)
                {
                    if (index == i)
                    {
                        if (sw)
                        {
                            // The range checks keep repeated calls stable: only plain indices 0 to
                            // 2 gain 3, and only highlighted indices of 3 and above lose 3.
                            // Example: a USB item at 1 becomes 4 when selected and returns to 1
                            // when another item is selected.
                            if ((uint)DeviceListViewIconSelection.DLV_ICON_SELECT_ON > DeviceView.Items[i].ImageIndex)
                            {
                                DeviceView.Items[i].ImageIndex += (int)DeviceListViewIconSelection.DLV_ICON_SELECT_ON;
                            }
                        }
                        else
                        {
                            if ((uint)DeviceListViewIconSelection.DLV_ICON_SELECT_ON <= DeviceView.Items[i].ImageIndex)
                            {
                                DeviceView.Items[i].ImageIndex -= (int)DeviceListViewIconSelection.DLV_ICON_SELECT_ON;
                            }
                        }
                    }
                    else
                    {
                        // Every other item loses its highlight, so an index of -1 or one past the
                        // end clears all highlights.
                        if ((uint)DeviceListViewIconSelection.DLV_ICON_SELECT_ON <= DeviceView.Items[i].ImageIndex)
                        {
                            DeviceView.Items[i].ImageIndex -= (int)DeviceListViewIconSelection.DLV_ICON_SELECT_ON;
                        }
                    }
                }
            }
        }
    }
}
