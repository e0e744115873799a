using System;
using Microsoft.Xna.Framework;

namespace Core
{
	/// <summary>
	/// The scene camera of the host (host.Camera): where it looks from and at (z is up), its
	/// angle of view, aspect and clip planes, handed to the render state's view and projection.
	/// </summary>
	public class Camera
	{
		private readonly SpriteRenderer renderer;
		private float zoom = 1f;
		private bool begun;
		private Vector3 position = new Vector3(0f, -10f, 10f);
		private Vector3 target = Vector3.Zero;
		private Vector3 resetPosition;
		private float angleOfView = 45f;
		private float? aspectRatio;
		private float nearPlane = 1f;
		private float farPlane = 1000f;

		public Camera(DeviceProfile host)
		{
			this.renderer = host.No;
		}

		public bool HasFarPlane()
		{
			return farPlane > nearPlane;
		}

		public float GetFarPlane()
		{
			return farPlane;
		}

		/// <summary>Angle of view in degrees.</summary>
		public void SetAngleOfView(float degrees, bool apply)
		{
			angleOfView = degrees;
			if (apply)
				Apply();
		}

		public void SetAspectRatio(float aspect, bool apply)
		{
			aspectRatio = aspect;
			if (apply)
				Apply();
		}

		public void SetClipPlanes(float near, float far, bool apply = false)
		{
			nearPlane = near;
			farPlane = far;
			if (apply)
				Apply();
		}

		/// <summary>The position the camera goes back to; with apply it goes there now.</summary>
		public void SetResetPosition(Vector3 value, bool apply)
		{
			resetPosition = value;
			if (apply)
			{
				position = value;
				Apply();
			}
		}

		/// <summary>Zoom factor: 2 halves the angle of view.</summary>
		public void SetZoom(float value)
		{
			zoom = value > 0f ? value : 1f;
		}

		public void SetPosition(float x, float y, float z)
		{
			position = new Vector3(x, y, z);
		}

		public void SetTarget(float x, float y, float z)
		{
			target = new Vector3(x, y, z);
		}

		/// <summary>Hands the current view to the render state.</summary>
		public void Update()
		{
			Apply();
		}

		/// <summary>Draws from this camera until End: the render state is saved and the view applied.</summary>
		public bool Begin()
		{
			if (begun || !renderer.IsReady())
				return false;
			renderer.PushState();
			renderer.SetOrtho(false);
			Apply();
			begun = true;
			return true;
		}

		public void End()
		{
			if (!begun)
				return;
			begun = false;
			renderer.PopState();
		}

		public void SetCameraPosition(ref Vector3 from, ref Vector3 at)
		{
			position = from;
			target = at;
			Apply();
		}

		/// <summary>Hands view and projection to the render state.</summary>
		public void Apply()
		{
			Vector3 up = Vector3.UnitZ;
			if (Math.Abs(Vector3.Dot(Vector3.Normalize(target - position), up)) > 0.999f)
				up = Vector3.UnitY;
			Matrix view = Matrix.CreateLookAt(position, target, up);
			renderer.SetView(ref view);
			renderer.SetClipRange(nearPlane, farPlane, false);
			renderer.SetFieldOfView(MathHelper.ToRadians(MathHelper.Clamp(angleOfView / zoom, 1f, 179f)), aspectRatio);
		}
	}
}
