/*
 * Reads battery status from the operating system through a WMI query (System.Management) and draws
 * it as a battery gauge from a loaded texture. QueryBattery fills one shared BatteryState and Draw
 * reads it. Layout and tint live in one MeterStyle, set by SetLayout, SetColour and SetAlpha. A
 * caller may point SetDataPath at a texture file (the constructor builds a default), calls Open to
 * load it and Refresh to query, then calls Draw; Close releases the texture. Draw draws nothing
 * and returns false until a query has set a charge percentage, and it needs Open to have
 * succeeded.
 */
namespace App.Sessions {
	using System;
	using System.Linq;
	using System.Management;
	using System.Windows.Forms;

	using Engine;

	//========
	public class BatteryMeter {
		private global::Core.DeviceProfile device;
		/// <summary>
		/// One instance for the meter's whole lifetime; GetState hands out this same object, so
		/// callers see later refreshes through it.
		/// </summary>
		private BatteryMeter.BatteryState state;

		/// <summary>
		/// Set on the first query, even one that throws, so IsAvailable starts at most one query by
		/// itself, while Refresh queries again on every call.
		/// </summary>
		private bool stateQueried;

		private BatteryMeter.MeterStyle style;

		private global::Core.CardPile texture;
		private string dataPath;

		//========
		public BatteryMeter(global::Core.DeviceProfile c) {
			device = c;

			state = new BatteryMeter.BatteryState();

			style = new BatteryMeter.MeterStyle();

			// The default path is not checked for existence, unlike a path given to SetDataPath.
			dataPath = global::App.Toolkit.DeviceProfile.KeyPrefix + global::Resources.StringTable.Kd();
		}

		//========
		public bool Refresh() {
			return QueryBattery();
		}

		//========
		//Returns true if a battery was found on the device
		public bool IsAvailable() {
			// Lazy first query: until one has run, isPresent is still its default false.
			if (stateQueried == false)
				Refresh();

			return state.isPresent;
		}

		//========
		public BatteryMeter.BatteryState GetState() {
			return state;
		}

		//========
		public bool SetDataPath(string path) {
			// On each rejection the previously set path is kept and false is returned.
			if (path == null || global::App.Toolkit.StringUtil.A(path)) {
				global::Core.Log.e(global::Resources.StringTable.EH());

				return false;
			}

			if (global::App.Toolkit.StorageFile.FileExists(path, false) == false) {
				global::Core.Log.e(global::Resources.StringTable.KE() + path + global::Resources.StringTable.Ke());

				return false;
			}

			dataPath = path;

			return true;
		}

		//========
		public void SetLayout(bool isHorizontal, in Dimension area) {
			style.isHorizontal = isHorizontal;
			style.area = area;
		}

		//========
		public void SetColour(float r, float g, float b) {
			// R, G and bya take red, green and blue, while SetAlpha writes byb separately, so tint
			// and blend can change independently.
			style.colour.R = r;
			style.colour.G = g;
			style.colour.bya = b;
		}

		//========
		public void SetAlpha(float blendC) {
			style.colour.byb = blendC;
		}

		//========
		public bool Open() {
			// Without a usable path nothing is loaded and any current texture is left as it is.
			if (global::App.Toolkit.StringUtil.A(dataPath))
				return false;

			//Dispose of old texture if it exists
			if (texture != null && texture.g()) {
				texture.e();

				texture = null;
			}

			// A fresh CardPile is built on each Open. On a failed load it is dropped, leaving no
			// texture, so Draw must not run until a later Open succeeds.
			texture = new global::Core.CardPile(device, null, false);
			if (texture.A(dataPath, true, global::Core.CardPile.LoadMode.aXY) == false) {
				global::Core.Log.e(global::Resources.StringTable.KF());

				texture = null;
				return false;
			}

			return true;
		}

		//========
		public void Close() {
			if (texture != null) {
				texture.e();
				texture = null;
			}
		}

		//========
		public bool Draw(bool batteryGetDisplayed = true) {
			// Both are class instances, so these refs only shorten access and copy nothing.
			ref BatteryMeter.BatteryState battery = ref state;
			ref BatteryMeter.MeterStyle meter = ref style;

			// No percentage yet, because there was no query or the query carried none: nothing is
			// drawn and false is returned.
			if (battery.chargePercent == null)
				return false;

			// Percent becomes a fraction, e.g. 40 gives 0.4. A value above 100 makes the empty
			// size negative, so the empty part is skipped and the fill runs past the body.
			float level = battery.chargePercent.Value * 0.01f;

			bool endedBatch;
			// device.No.G is called only when the battery is to be displayed; its result decides
			// whether device.No.ak runs at the end.
			if (batteryGetDisplayed)
				endedBatch = device.No.G(true);
			else
				endedBatch = false;

			// Paired with device.No.b(false) before the final return; the early return above comes
			// before either call.
			device.No.b(true);
			device.No.k();

			ColourRGBA? colour;
			
			if (meter.isHorizontal) {
				//First we get the part of the area used by the nub
				float nubWidth = meter.area.W * 0.075f;
				// Example with W = 200 and level 0.4: nub 15, body 185, fill 74, empty 111. The
				// fill starts at X, the empty part at X + 74 and the nub at X + 185, so the pieces
				// butt together from left to right.
				float bodyWidth = meter.area.W - nubWidth;

				//Calculate final width for the actual battery based on the value
				float fillWidth = bodyWidth * level;

				//Calculate final width for the whitespace not included in the battery
				float emptyWidth = bodyWidth * (1.0f - level);

				// All horizontal pieces share one row band of the texture and take neighbouring
				// column ranges. The empty part's left edge moves from 0.244 to 0.278 once the
				// fill is wider than one unit.
				float texTop = 0.51f;
				float texBottom = 0.74f;

				float fillLeft = 0.0f;
				float fillRight = 0.25f;

				float emptyLeft = 0.244f;
				float emptyRight = 0.46f;

				float nubRight = 0.5f;
				if (fillWidth > 1.0f)
					emptyLeft = 0.278f;

				//Render the battery nub
				texture.a(meter.area.X + meter.area.W - nubWidth, meter.area.Y, nubWidth, meter.area.H);
				// colour goes by ref, so it is reset from the style before every draw call,
				// whatever the previous call left in it.
				colour = meter.colour;
				texture.A(emptyRight, texTop, nubRight, texBottom, ref colour, false);

				//Render the whitespace body
				if (emptyWidth > 0.0f) {
					texture.a(meter.area.X + meter.area.W - nubWidth - emptyWidth, meter.area.Y, emptyWidth, meter.area.H);
					colour = meter.colour;
					texture.A(emptyLeft, texTop, emptyRight, texBottom, ref colour, false);
				}

				//Render the battery body
				if (fillWidth > 0.0f) {
					texture.a(meter.area.X, meter.area.Y, fillWidth, meter.area.H);
					colour = meter.colour;
					texture.A(fillLeft, texTop, fillRight, texBottom, ref colour, false);
				}
			} else {
				// The vertical layout stacks nub, empty and fill from top to bottom. Example with
				// H = 200 and level 0.4: nub 20 at Y, empty 108 at Y + 20, fill 72 at Y + 128,
				// ending at Y + 200.
				float nubHeight = meter.area.H * 0.1f;
				float bodyHeight = meter.area.H - nubHeight;

				//Calculate final height for the actual battery based on the value
				float fillHeight = bodyHeight * level;

				//Calculate final height for the whitespace not included in the battery
				float emptyHeight = bodyHeight * (1.0f - level);

				// The vertical pieces share one column range and take separate row ranges. The
				// empty part's lower edge moves from 0.244 to 0.20 once the fill is taller than
				// one unit.
				float texLeft = 0.005f;

				float texRight = 0.245f;
				float nubTop = 0.0f;

				float nubBottom = 0.040f;

				float emptyBottom = 0.244f;
				float fillTop = 0.310f;

				float fillBottom = 0.5f;
				if (fillHeight > 1.0f)
					emptyBottom = 0.20f;

				//Render the battery nub
				texture.a(meter.area.X, meter.area.Y, meter.area.W, nubHeight);
				colour = meter.colour;
				texture.A(texLeft, nubTop, texRight, nubBottom, ref colour, false);

				//Render the whitespace body
				if (emptyHeight > 0.0f) {
					texture.a(meter.area.X, meter.area.Y + nubHeight, meter.area.W, emptyHeight);
					colour = meter.colour;
					texture.A(texLeft, nubBottom, texRight, emptyBottom, ref colour, false);
				}

				//Render the battery body
				if (fillHeight > 0.0f) {
					texture.a(meter.area.X, meter.area.Y + nubHeight + emptyHeight, meter.area.W, fillHeight);
					colour = meter.colour;
					texture.A(texLeft, fillTop, texRight, fillBottom, ref colour, false);
				}
			}

			if (endedBatch)
				device.No.ak();

			device.No.b(false);

			return true;
		}

		//========
		//Attempt to get the battery status from the OS
		private bool QueryBattery() {
			// Marked before the query runs, so a query that fails does not make IsAvailable query
			// again.
			if (stateQueried == false)
				stateQueried = true;

			try {
				// The query text comes from the string table. A null or empty result marks no
				// battery and returns false without touching the other fields.
				ManagementObjectSearcher managementObjectSearcher = new ManagementObjectSearcher(new ObjectQuery(global::Resources.StringTable.Kf()));
				ManagementObjectCollection managementObjectCollection = managementObjectSearcher.Get();

				if (managementObjectCollection == null || managementObjectCollection.Count == 0) {
					state.isPresent = false;

					return false;
				}

				state.isPresent = true;

				// With several result objects, each one overwrites the same fields, so the last
				// object carrying a value wins.
				foreach (ManagementObject o in managementObjectCollection) {
					if (o.Properties[global::Resources.StringTable.KG()] != null) {
						// The value is taken only when it is boxed as a ushort; anything else
						// leaves chargePercent unchanged, including a value from an earlier query.
						ushort? d = o.Properties[global::Resources.StringTable.KG()].Value as ushort?;

						if (d != null)
							state.chargePercent = (int)d.Value;
					}

					if (o.Properties[global::Resources.StringTable.Kg()] != null) {
						ushort? d = o.Properties[global::Resources.StringTable.Kg()].Value as ushort?;

						if (d != null) {
							// Status numbers are read through BatteryStatus. Undefined,
							// PartiallyCharged and any number outside the enum fall to default and
							// leave both flags as they were.
							switch ((BatteryMeter.BatteryStatus)d.Value) {
								case BatteryMeter.BatteryStatus.Unknown:
								case BatteryMeter.BatteryStatus.FullyCharged:
								case BatteryMeter.BatteryStatus.Charging:
								case BatteryMeter.BatteryStatus.ChargingAndHigh:
								case BatteryMeter.BatteryStatus.ChargingAndLow:
								case BatteryMeter.BatteryStatus.ChargingAndCritical:
									state.isCharging = true;
									state.isDischarging = false;

									break;

								case BatteryMeter.BatteryStatus.Other:
								case BatteryMeter.BatteryStatus.Low:
								case BatteryMeter.BatteryStatus.Critical:
									state.isDischarging = true;
									state.isCharging = false;

									break;

								default:
									break;
							}
						}
					}
				}

				// True means a battery was found, even if none of its properties could be read.
				return true;
			} catch (Exception e) {
				// Any exception, such as one from the WMI call, is logged and reported as false,
				// and isPresent keeps its earlier value.
				global::Core.Log.A(e, null);

				return false;
			}
		}

		//========
		public class BatteryState {
			public bool isPresent = false; //If a battery was found on the device
			public bool isCharging = false; //If the battery is charging or on external power

			/// <summary>
			/// Draw treats null here as nothing to draw.
			/// </summary>
			public int? chargePercent = null; //Battery percentage from 0 to 100

			public bool isDischarging = false; //If the battery is running on its own power
		}

		//========
		public class MeterStyle {
			/// <summary>
			/// These defaults let Draw work before any SetLayout or SetColour call: horizontal, a
			/// preset area, and a colour built from four 1.0 values.
			/// </summary>
			public bool isHorizontal = true;
			public Dimension area;
			public ColourRGBA colour;

			public MeterStyle() {
				area = new Dimension(1.0f, 200.0f, 210.0f, 200.0f);
				colour = new ColourRGBA(1.0f, 1.0f, 1.0f, 1.0f);
			}
		}

		//========
		private enum BatteryStatus {
			/// <summary>
			/// Numbering starts at 1, so a raw status number casts straight onto these names.
			/// </summary>
			Other = 1,
			Unknown,
			FullyCharged,
			Low,
			Critical,
			Charging,
			ChargingAndHigh,
			ChargingAndLow,
			ChargingAndCritical,
			Undefined,
			PartiallyCharged
		}
	}
}
