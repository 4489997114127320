using System;

namespace TalmeVio
{
    /// <summary>
    /// Positionオブジェクトは、カメラまたはビデオ カメラのX、パン、チルトの値をパッケージします。
    /// <para>PositionオブジェクトのX、パン、チルトの値の座標情報は、カメラまたはビデオ カメラのHome Position XYZの中心が始点となります。</para>
    /// </summary>
    [Serializable]
    public class Position : ICloneable
    {
        /// <summary>
        /// Slide is in mm per the property doc; pan and tilt are angles. All three default to 0 at
        /// the Home Position.
        /// </summary>
        private double slide;
        /// <summary>
        /// カメラまたはビデオ カメラの左右のスライド（X mm）の値を設定、取得します。
        /// </summary>
        public double Slide
        {
            get { return this.slide; }
            set { this.slide = value; }
        }

        private double pan;
        /// <summary>
        /// カメラまたはビデオ カメラのパン（左右の回転）角度の値を設定、取得します。
        /// </summary>
        public double Pan
        {
            get { return this.pan; }
            set { this.pan = value; }
        }

        private double tilt;
        /// <summary>
        /// カメラまたはビデオ カメラのチルト（上下の回転）角度の値を設定、取得します。
        /// </summary>
        public double Tilt
        {
            get { return this.tilt; }
            set { this.tilt = value; }
        }

        /// <summary>
        /// 新しいPositionオブジェクトを初期化します。
        /// </summary>
        public Position()
        {
            this.slide = 0;
            this.pan = 0;
            this.tilt = 0;
        }

        /// <summary>
        /// 指定されたパン、チルトデータに、初期化します。
        /// </summary>
        /// <param name="p_Pan">カメラまたはビデオ カメラのパンデータ</param>
        /// <param name="p_Tilt">カメラまたはビデオ カメラのチルトデータ</param>
        public Position(double p_Pan, double p_Tilt)
        {
            this.slide = 0;
            this.pan = p_Pan;
            this.tilt = p_Tilt;
        }

        /// <summary>
        /// 指定された左右オーバースライド、パン、チルトデータに、初期化します。
        /// </summary>
        /// <param name="p_Pan">カメラまたはビデオ カメラのパンデータ</param>
        /// <param name="p_Tilt">カメラまたはビデオ カメラのチルトデータ</param>
        /// <param name="p_Slide">カメラまたはビデオ カメラの左右オーバースライドデータ</param>
        public Position(double p_Pan, double p_Tilt, double p_Slide)
        {
            this.slide = p_Slide;
            this.pan = p_Pan;
            this.tilt = p_Tilt;
        }

        /// <summary>
        /// この Position インスタンスのクローンを、つまり同値のもう 1 つの Position のインスタンスを作成します。
        /// <para>返された値のクローンは元のデータに なにも影響 しません。</para>
        /// </summary>
        /// <returns>この Position インスタンスのクローン。</returns>
        public object Clone()
        {
            // The instance created here is discarded and replaced by MemberwiseClone; since all
            // fields are doubles, the shallow copy is fully independent.
            Position cln = new Position();
            cln = (Position)this.MemberwiseClone();
            return cln;
        }

        /// <summary>
        /// PositionのX、 Pan、 Tilt内容を出力します。
        /// </summary>
        /// <returns>String オブジェクト。</returns>
        public override string ToString()
        {
            return string.Format("X = {0}, Pan = {1}, Tilt = {2}", this.slide, this.pan, this.tilt);
        }

        /// <summary>
        /// Panの値、Tiltの値をカスタマイズした文字列形式に変換します。
        /// </summary>
        /// <param name="p_Format">Pan、Tiltの数値のカスタマイズした形式</param>
        /// <returns>PanとTiltの値を示す文字列形式。</returns>
        /// <remarks>
        /// p_Format引数は、文字列の書式指定です。
        /// <examples>
        /// 0.000	：小数点第４位で四捨五入。数値が満たない場合は０を付記します。
        /// </examples>
        /// </remarks>
        public string FormatPanTilt(string p_Format)
        {
            // A format string that double.ToString rejects throws FormatException; the fallback
            // prints the values with default formatting instead of propagating it.
            try
            {
                // Example: pan 12.34567 with "0.000" gives "Pan = 12.346°".
                return string.Format("Pan = {0}°, Tilt = {1}°", this.pan.ToString(p_Format), this.tilt.ToString(p_Format));
            }
            catch
            {
                return string.Format("Pan = {0}°, Tilt = {1}°", this.pan, this.tilt);
            }
        }

        /// <summary>
        /// Slide、Panの値、Tiltの値をカスタマイズした文字列形式に変換します。
        /// </summary>
        /// <param name="p_Format">Slide、Pan、Tiltの数値のカスタマイズした形式</param>
        /// <returns>Slide、PanとTiltの値を示す文字列形式。</returns>
        /// <remarks>
        /// p_Format引数は、文字列の書式指定です。
        /// <examples>
        /// 0.000	：小数点第４位で四捨五入。数値が満たない場合は０を付記します。
        /// </examples>
        /// </remarks>
        public string FormatPanTiltZ(string p_Format)
        {
            try
            {
                // Slide is labelled Z and given a degree sign here, even though it holds a mm
                // slide value.
                return string.Format("Pan = {0}°, Tilt = {1}°, Z = {2}°", this.pan.ToString(p_Format),
                                this.tilt.ToString(p_Format), this.slide.ToString(p_Format));
            }
            catch
            {
                return string.Format("Pan = {0}°, Tilt = {1}°, Z = {2}°", this.pan, this.tilt, this.slide);
            }
        }

        /// <summary>
        /// Slide、Panの値、Tiltの値をカスタマイズした文字列形式に変換します。
        /// </summary>
        /// <param name="p_Format">Pan、Tiltの数値のカスタマイズした形式</param>
        /// <param name="p_AuxFormat">Slideの数値のカスタマイズした形式</param>
        /// <returns>Slide、PanとTiltの値を示す文字列形式。</returns>
        /// <remarks>
        /// <para>全体形式</para>
        /// <para>p_Format引数、p_AuxFormatは、文字列の書式指定です。</para>
        /// <para>p_Format：Pan、Tiltの数値のカスタマイズした形式</para>
        /// <para>p_AuxFormat：Slideの数値のカスタマイズした形式</para>
        /// <example>
        /// <para>0.000		</para>
        /// <para>小数点第４位で四捨五入。数値が満たない場合は「０」を付記します。</para>
        /// </example>
        /// </remarks>
        public string FormatPanTiltAux(string p_Format, string p_AuxFormat)
        {
            // One bad format in either argument drops both to default formatting, since all three
            // values are formatted within the same try.
            try
            {
                return string.Format("Pan = {0}°, Tilt = {1}°, Aux = {2}", this.pan.ToString(p_Format), 
                                this.tilt.ToString(p_Format), this.slide.ToString(p_AuxFormat));
            }
            catch
            {
                return string.Format("Pan = {0}°, Tilt = {1}°, Aux = {2}", this.pan, this.tilt, this.slide);
            }
        }

        // The callers name the three axes in other forms as well: GetPan/SetPan, GetTilt/SetTilt, GetSlide/SetSlide and Z, Aux, FieldRotation
        // and the *Direction names read and write the same pan, tilt and slide (aux) values.
        [System.Xml.Serialization.XmlIgnore]
        public double panDirection { get { return this.pan; } set { this.pan = value; } }
        [System.Xml.Serialization.XmlIgnore]
        public double tiltDirection { get { return this.tilt; } set { this.tilt = value; } }
        [System.Xml.Serialization.XmlIgnore]
        public double zDirection { get { return this.slide; } set { this.slide = value; } }
        [System.Xml.Serialization.XmlIgnore]
        public double FieldRotation { get { return this.slide; } set { this.slide = value; } }
        public double GetPan() { return this.pan; }
        public void SetPan(double value) { this.pan = value; }
        public double GetTilt() { return this.tilt; }
        public void SetTilt(double value) { this.tilt = value; }
        public double GetSlide() { return this.slide; }
        public void SetSlide(double value) { this.slide = value; }
        public double Z() { return this.slide; }
        public void Z(double value) { this.slide = value; }
        public double Aux() { return this.slide; }
        public string PanTiltString(string p_Format) { return FormatPanTilt(p_Format); }
        public string PanTiltString(string p_Format, string p_AuxFormat) { return FormatPanTiltAux(p_Format, p_AuxFormat); }
        public string ToString(string p_Format) { return FormatPanTiltZ(p_Format); }
    }
}
