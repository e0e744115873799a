/*
 * Loads one sprite texture through CardPile and draws the fixed texCoords region of it into a
 * given area, with an optional rotation value. LoadSprite replaces any texture already held,
 * EnsureLoaded loads only when none is held, and Unload releases it. Draw needs a loaded texture
 * and otherwise only logs.
 */
namespace App.Sessions {
	using Engine;

	//========
	public class MiscIcon {
		private const string TexturePath = "Content/Common/Misc/Misc.png";
		private global::Core.DeviceProfile device;
		private global::Core.CardPile texture;
		/// <summary>
		/// Set once in the constructor and passed to every draw.
		/// </summary>
		private TexCoords texCoords;

		//========
		//Contructors and Inits
		//========
		public MiscIcon(global::Core.DeviceProfile c) {
			device = c;
			texCoords = new TexCoords(0.5f, 0.0f, 1.0f, 0.5f);
		}

		//========
		public bool LoadSprite() {
			if (texture != null) {
				// A texture already held is logged, released and replaced.
				global::Core.Log.A((global::Core.Log.LogEntry)null);

				texture.e();

				texture = null;
			}

			texture = new global::Core.CardPile(device, null, false);
			bool loaded = texture.A(global::Resources.StringTable.KH(), true, global::Core.CardPile.LoadMode.aXY);
			if (loaded == false) {
				texture.e();

				texture = null;

				return false;
			}

			return true;
		}

		//========
		public bool EnsureLoaded() {
			if (texture != null)
				return true;

			return LoadSprite();
		}

		//========
		public void Unload() {
			if (texture != null) {
				texture.e();

				texture = null;
			}
		}

		//========
		public void Draw(Dimension area, float? force90DegreeRotation = null) {
			if (texture == null) {
				global::Core.Log.b((global::Core.Log.LogEntry)null);

				return;
			}

			// These state calls are undone at the end: device.No.P runs when p() returned true,
			// and ak runs when g(true) did.
			bool endedBatch = device.No.g(true);
			if (endedBatch == false)
				device.No.aO();

			bool wasInWorldMode = device.No.p();

			texture.A(ref area);

			// With a rotation value, the float overload A is called with that value before drawing
			// and with 1.0 afterwards.
			if (force90DegreeRotation != null) {
				texture.A(force90DegreeRotation.Value);

				texture.a(ref texCoords, false);
				texture.A(1.0f);
			} else
				texture.a(ref texCoords, false);

			if (wasInWorldMode)
				device.No.P();

			if (endedBatch)
				device.No.ak();
		}
	}
}
