using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;

namespace Core
{
	/// <summary>
	/// A table of particles for a background scene (GameSession): each particle gets its
	/// position, velocity, acceleration, angle and spin from the settings' ranges, moves with
	/// the elapsed time, wraps inside the settings' extent and dies at the end of its life; it
	/// is drawn as a textured quad.
	/// </summary>
	public class Table
	{
		/// <summary>A value range: auE the lowest value, aue the highest.</summary>
		public struct Range
		{
			public float auE;
			public float aue;

			public float Pick()
			{
				return aue > auE ? RandomHelper.NextFloatInRange(auE, aue, false) : auE;
			}
		}

		/// <summary>One range per axis: auF for x, auf for y, auG for z.</summary>
		public struct RangeVector
		{
			public Range auF;
			public Range auf;
			public Range auG;

			public Vector3 Pick()
			{
				return new Vector3(auF.Pick(), auf.Pick(), auG.Pick());
			}

			public Vector3 Lowest
			{
				get { return new Vector3(auF.auE, auf.auE, auG.auE); }
			}
		}

		public class TableSettings
		{
			/// <summary>The particle texture (no particles are drawn without it).</summary>
			public CardPile avz;
			public int avZ;
			/// <summary>Particle count.</summary>
			public int avY;
			public int avy;
			/// <summary>Particle width and height.</summary>
			public float aWc;
			public float aWD;
			public bool aWA;
			public bool aWa;
			public int aWB;
			public bool aWw;
			public bool aWW;
			public int aWb;
			public float aWC;
			public float aWj;
			public float aWK;
			public float aWk;
			public float aWL;
			public int aWl;
			public float aWM;
			public float aWm;
			public float aWN;
			/// <summary>Seconds a particle lives.</summary>
			public float aWn;
			public float aWE;
			public bool aWe;
			public float aWf;
			public float aWG;
			public Engine.BVector3d aWF;
			public Engine.ColourRGB aWg;
			public Engine.ColourRGB aWH;
			public Engine.ColourRGB aWh;
			public Engine.ColourRGB aWI;
			public bool aWi;
			public bool aWJ;
			/// <summary>The centre of the table.</summary>
			public Vector3 aWO;
			/// <summary>Start position (around the centre), velocity, acceleration, angle and spin ranges.</summary>
			public RangeVector aWQ;
			public RangeVector aWP;
			public RangeVector aWR;
			public RangeVector aWT;
			public RangeVector aWS;
			public sbyte[] aWU;
			/// <summary>Half extents of the box particles wrap in (per axis; 0: no wrap).</summary>
			public RangeVector aWu;
			public RangeVector aWV;
		}

		private struct Particle
		{
			public Vector3 Position;
			public Vector3 Velocity;
			public Vector3 Acceleration;
			public Vector3 Angle;
			public Vector3 Spin;
			public float Age;
		}

		private readonly DeviceProfile host;
		private TableSettings settings;
		private Particle[] particles;
		private float time;
		private int alive;

		public Table(DeviceProfile host)
		{
			this.host = host;
		}

		/// <summary>The table has been set up.</summary>
		public bool A()
		{
			return particles != null && settings != null;
		}

		/// <summary>Sets up count particles from the settings.</summary>
		public bool A(int count, TableSettings tableSettings, bool randomStart)
		{
			if (tableSettings == null || count < 1)
				return false;
			settings = tableSettings;
			particles = new Particle[count];
			for (int i = 0; i < count; i++)
			{
				particles[i].Position = settings.aWO + settings.aWQ.Pick();
				particles[i].Velocity = settings.aWP.Pick();
				particles[i].Acceleration = settings.aWR.Pick();
				particles[i].Angle = settings.aWT.Pick();
				particles[i].Spin = settings.aWS.Pick();
				particles[i].Age = randomStart && settings.aWn > 0f ? RandomHelper.NextFloatInRange(0f, settings.aWn * 0.5f, false) : 0f;
			}
			time = 0f;
			alive = count;
			return true;
		}

		/// <summary>Moves the particles on to the time (seconds); returns how many still live.</summary>
		public int A(float now, int unused)
		{
			if (!A())
				return 0;
			float delta = Math.Max(0f, now - time);
			time = now;
			Vector3 extent = settings.aWu.Lowest;
			alive = 0;
			for (int i = 0; i < particles.Length; i++)
			{
				if (settings.aWn > 0f && particles[i].Age > settings.aWn)
					continue;
				particles[i].Age += delta;
				particles[i].Velocity += particles[i].Acceleration * delta;
				particles[i].Position += particles[i].Velocity * delta;
				particles[i].Angle += particles[i].Spin * delta;
				particles[i].Position = Wrap(particles[i].Position - settings.aWO, extent) + settings.aWO;
				if (settings.aWn <= 0f || particles[i].Age <= settings.aWn)
					alive++;
			}
			return alive;
		}

		private static Vector3 Wrap(Vector3 offset, Vector3 extent)
		{
			return new Vector3(Wrap(offset.X, extent.X), Wrap(offset.Y, extent.Y), Wrap(offset.Z, extent.Z));
		}

		private static float Wrap(float value, float half)
		{
			if (half <= 0f)
				return value;
			float size = half * 2f;
			value = (value + half) % size;
			if (value < 0f)
				value += size;
			return value - half;
		}

		/// <summary>Draws the live particles.</summary>
		public void e()
		{
			a(false);
		}

		/// <summary>Draws the live particles, added to what is below when additive is set.</summary>
		public void a(bool additive)
		{
			if (!A() || settings.avz == null || !settings.avz.IsLoaded())
				return;
			SpriteRenderer renderer = host.No;
			renderer.PushState();
			if (additive)
				renderer.a(SpriteRenderer.BlendMode.atb);
			float halfW = settings.aWc / 2f, halfH = settings.aWD / 2f;
			Vector3 topLeft = new Vector3(-halfW, halfH, 0f);
			Vector3 bottomRight = new Vector3(halfW, -halfH, 0f);
			settings.avz.SetCorners(CardPile.Placement.Corners, ref topLeft, ref bottomRight);
			for (int i = 0; i < particles.Length; i++)
			{
				if (settings.aWn > 0f && particles[i].Age > settings.aWn)
					continue;
				Vector3 position = particles[i].Position;
				Vector3 angle = particles[i].Angle;
				renderer.A(ref position, ref angle);
				settings.avz.Draw();
			}
			renderer.PopState();
		}
	}
}
