/*
 * Wraps two structured camera properties, a rectangle and a histogram, as CameraProperty
 * subclasses that read their values through the controller's typed getters. Each ReadValue keeps
 * only the low 16 bits of the returned code and maps the codes it knows onto a PropertyStatus
 * value plus the matching flag. On success it sets WasRead and sets IntValue to 0, since neither
 * value is a single integer. The rectangle formats its bounds for display, and the histogram lists
 * its first 32 lines.
 */
using System;
using System.Text;
using CameraControl2;
using CameraSdk2;
using CameraController = CameraSdk2.CameraController;

namespace CameraProperties
{
	public class RectProperty : CameraProperty
	{
		public SOLDAFEN.EDSDK.EdsRect Bounds;
		public RectProperty(CameraController bd, uint prop) : base(bd, prop, true, false) {
		}
		private String RectToString(SOLDAFEN.EDSDK.EdsRect r)
		{
			return( String.Format("x={0},y={1};w={2},h={3}",r.x,r.y,r.width,r.height) );
		}
		public override String ToString()
		{
			return( String.Format("{0}= {1}, {2}", Name, RectToString(Bounds), BuildStatusFlags() ) );
		}

		public override String GetStrValue()
		{
			return( RectToString(Bounds) );
		}
		public override CameraProperty.PropertyStatus ReadValue(IntPtr value) {
			CameraProperty.PropertyStatus status = CameraProperty.PropertyStatus.Ok;
			uint EdsError = 0;

			// Masking keeps the low 16 bits before the comparisons below. For example, 0x00020081
			// & 0xFFFF = 0x81, which is reported as Busy.
			EdsError = 0xFFFF & cameraHandle.GetRectProperty(value, ID, (int)this.InParam, out Bounds );

			if (EdsError == 0) {
				this.IntValue = 0; this.WasRead = true;
			} else {
				if (EdsError == 0x07) {
					this.NotSupported = true; status = CameraProperty.PropertyStatus.Not_supported;
				} else if (EdsError == 0x60) {
					this.InvalidParam = true; status = CameraProperty.PropertyStatus.Invalid_Parameter;
				} else if (EdsError == 0x50) {
					this.NotAvailable = true; status = CameraProperty.PropertyStatus.Unavailable;
					// Only the unavailable case clears Bounds, so GetStrValue then yields
					// "x=0,y=0;w=0,h=0". Other failures keep whatever the getter wrote.
					Bounds.x = 0; Bounds.y = 0;
					Bounds.width = 0; Bounds.height = 0;
				} else if (EdsError == 0x81) {
					this.WasBusy = true; status = CameraProperty.PropertyStatus.Busy;
				} else {
					// An unrecognised code sets no flag; it changes only the returned status.
					status = CameraProperty.PropertyStatus.Unknown_error;
				}
			}
			return( status );
		}
	}
}

namespace Aperture
{
	public class HistogramProperty : CameraProperty
	{
		public SOLDAFEN.EDSDK.EdsHistogram Histogram;
		public HistogramProperty(CameraController bd, uint prop) : base(bd, prop, true, false) {
		}
		private String YrgbToString(SOLDAFEN.EDSDK.EdsYRGB r)
		{
			return( String.Format("{0}Y {1}R {2}G {3}B",r.Y,r.R,r.G,r.B) );
		}
		public override String ToString()
		{
			StringBuilder sb = new StringBuilder();			
			sb.Append(  String.Format("{0}= {1}", Name,  BuildStatusFlags()) + Environment.NewLine );
			// Fixed at 32 lines, so Histogram.line must hold at least 32 entries or indexing
			// throws.
			uint Cnt = 32;
			for( int i=0; i<Cnt; i++) {
				SOLDAFEN.EDSDK.EdsYRGB val = Histogram.line[i];
				sb.Append(  String.Format("line {0}= {1}", i, YrgbToString(val)) + Environment.NewLine );
			}
			return( sb.ToString() );
		}
		public override String GetStrValue() 
		{
			// Returns the fixed text "256" independent of what Histogram contains.
			return (String.Format("{0}", 256));
		}

		public override CameraProperty.PropertyStatus ReadValue(IntPtr value) {
			CameraProperty.PropertyStatus status = CameraProperty.PropertyStatus.Ok;
			uint EdsError = 0;

			// Uses the same code mapping as RectProperty. In the unavailable case Histogram is
			// left as the getter marshalled it, not cleared.
			EdsError = 0xFFFF & cameraHandle.GetHistogramProperty(value, ID, (int)this.InParam, out Histogram);

			if (EdsError == 0) {
				this.IntValue = 0; this.WasRead = true;
			} else {
				if (EdsError == 0x07) {
					this.NotSupported = true; status = CameraProperty.PropertyStatus.Not_supported;
				} else if (EdsError == 0x60) {
					this.InvalidParam = true; status = CameraProperty.PropertyStatus.Invalid_Parameter;
				} else if (EdsError == 0x50) {
					this.NotAvailable = true; status = CameraProperty.PropertyStatus.Unavailable;
				} else if (EdsError == 0x81) {
					this.WasBusy = true; status = CameraProperty.PropertyStatus.Busy;
				} else {
					status = CameraProperty.PropertyStatus.Unknown_error;
				}
			}
			return( status );
		}
	}
}
