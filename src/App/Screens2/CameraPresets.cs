/*
 * Holds twelve fixed camera setups, at indices 0 to 11, and writes them into the Cams entries of a
 * CameraOptions. Each setup sets the same six fields: From, Side, Distance, Height, FOV and
 * Aspect. Side is 0 in all of them, and FOV is 30 in all but setup 11.
 */
using static CardsCore.Cards;
using Microsoft.Xna.Framework;
using App.Sessions;

namespace App.Screens2
{
    public static class CameraPresets
    {
        /// <summary>
        /// A negative profile writes all twelve entries, a profile from 0 to 11 writes only that
        /// entry, and a larger profile writes nothing. The result is true in every case. For
        /// example, profile 4 updates only Cams[4], while profile -1 updates Cams[0] through
        /// Cams[11], so Cams must have an entry at each index reached.
        /// </summary>
        public static bool ApplyCameraPresets(CameraController.CameraOptions co, int profile)
        {
            // Each block tests profile < 0 on its own, so a negative value passes through every
            // block rather than stopping at the first.
            if (profile < 0 || profile == 0)
            {
                // Setups 0, 5 and 11 share a shape: From at z = -100, Distance 0.0001 and a Height
                // above 200. The others have a Distance between about 17 and 59 and a Height
                // between about 67 and 128.
                CameraController.CameraSetting cs = co.Cams[0];
                cs.From = new Vector3(0, -0.05981f, -100);
                cs.Side = 0f;
                cs.Distance = 0.0001f;
                cs.Height = 215.16994f;
                cs.FOV = 30f;
                cs.Aspect = 1.2304f;
            }
            if (profile < 0 || profile == 1)
            {
                CameraController.CameraSetting cs = co.Cams[1];
                cs.From = new Vector3(0, 3.38411f, 12.14954f);
                cs.Side = 0f;
                cs.Distance = 16.82251f;
                cs.Height = 100.23923f;
                cs.FOV = 30f;
                cs.Aspect = 1.25997f;
            }
            if (profile < 0 || profile == 2)
            {
                CameraController.CameraSetting cs = co.Cams[2];
                cs.From = new Vector3(0, 3.90467f, 6.36364f);
                cs.Side = 0f;
                cs.Distance = 27.10287f;
                cs.Height = 100.7944f;
                cs.FOV = 30f;
                cs.Aspect = 1.2998f;
            }
            if (profile < 0 || profile == 3)
            {
                CameraController.CameraSetting cs = co.Cams[3];
                cs.From = new Vector3(0, 8.11026f, 11.78246f);
                cs.Side = 0f;
                cs.Distance = 35.06892f;
                cs.Height = 85.51874f;
                cs.FOV = 30f;
                cs.Aspect = 1.3504f;
            }
            if (profile < 0 || profile == 4)
            {
                CameraController.CameraSetting cs = co.Cams[4];
                cs.From = new Vector3(0, 14.41869f, 14.95327f);
                cs.Side = 0f;
                cs.Distance = 42.05613f;
                cs.Height = 66.91589f;
                cs.FOV = 30f;
                cs.Aspect = 1.38498f;
            }
            if (profile < 0 || profile == 5)
            {
                CameraController.CameraSetting cs = co.Cams[5];
                cs.From = new Vector3(0, 0.03869f, -100);
                cs.Side = 0f;
                cs.Distance = 0.0001f;
                cs.Height = 207.25922f;
                cs.FOV = 30f;
                cs.Aspect = 1.24897f;
            }
            if (profile < 0 || profile == 6)
            {
                CameraController.CameraSetting cs = co.Cams[6];
                cs.From = new Vector3(0, -5.19167f, -27.10281f);
                cs.Side = 0f;
                cs.Distance = 34.57951f;
                cs.Height = 127.24423f;
                cs.FOV = 30f;
                cs.Aspect = 1.28534f;
            }
            if (profile < 0 || profile == 7)
            {
                CameraController.CameraSetting cs = co.Cams[7];
                cs.From = new Vector3(0, 6.37531f, 5.34909f);
                cs.Side = 0f;
                cs.Distance = 39.63995f;
                cs.Height = 79.50245f;
                cs.FOV = 30f;
                cs.Aspect = 1.406f;
            }
            if (profile < 0 || profile == 8)
            {
                CameraController.CameraSetting cs = co.Cams[8];
                cs.From = new Vector3(0, 8.57492f, 12.14954f);
                cs.Side = 0f;
                cs.Distance = 38.31782f;
                cs.Height = 88.97268f;
                cs.FOV = 30f;
                cs.Aspect = 1.27651f;
            }
            if (profile < 0 || profile == 9)
            {
                CameraController.CameraSetting cs = co.Cams[9];
                cs.From = new Vector3(0, 2.16355f, -4.6729f);
                cs.Side = 0f;
                cs.Distance = 58.87854f;
                cs.Height = 81.85175f;
                cs.FOV = 30f;
                cs.Aspect = 1.38855f;
            }
            if (profile < 0 || profile == 10)
            {
                CameraController.CameraSetting cs = co.Cams[10];
                // Setup 10 repeats setup 8's From z (12.14954) and Distance (38.31782), but with
                // From y 9 and a lower Height.
                cs.From = new Vector3(0, 9f, 12.14954f);
                cs.Side = 0f;
                cs.Distance = 38.31782f;
                cs.Height = 85.30841f;
                cs.FOV = 30f;
                cs.Aspect = 1.21f;
            }
            if (profile < 0 || profile == 11)
            {
                // This is the only setup with an FOV other than 30 and an Aspect below 1.
                CameraController.CameraSetting cs = co.Cams[11];
                cs.From = new Vector3(0, 0, -100);
                cs.Side = 0f;
                cs.Distance = 0.0001f;
                cs.Height = 204.16672f;
                cs.FOV = 31.1f;
                cs.Aspect = 0.98331f;
            }

            return true;
        }
    }
}
