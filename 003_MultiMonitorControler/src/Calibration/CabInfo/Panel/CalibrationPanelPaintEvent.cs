/*
 * Carries a GDI+ Graphics object as event data so a paint handler draws on whatever surface the
 * raiser supplies; the object is kept exactly as passed and is exposed read-only through GP.
 */
using System;
using System.Drawing;

namespace Calibration.CabInfo.Panel
{
    /// <summary>
    /// 描画イベント用引数クラスです。
    /// </summary>
    public class CalibrationPanelPaintEvent : EventArgs
    {
        private Graphics graphics;

        /// <summary>
        /// コンストラクタです。
        /// </summary>
        /// <param name="_graphics">GDIプラス</param>
        public CalibrationPanelPaintEvent(Graphics _graphics)
        {
            this.graphics = _graphics;
            return;
        }
        /// <summary>
        /// GDIプラスを取得します。
        /// </summary>
        public Graphics GP
        {
            get
            {
                return this.graphics;
            }
        }
    }
}
