/*
 * Turns a named colour preset into an RGB value and holds the lighting settings built from it.
 * Options starts from a fixed set of defaults whose MainColour comes from ApplyColourSet.
 * EnsureValidColour falls back to those defaults when the colour or the point intensity fails its
 * check.
 */
using Core;
using Engine;
using Resources;

namespace App.Sessions {
public static class LightPresets {

  /// <summary>
  /// Writes the preset colour through the ref parameter. Custom, and any unlisted value after
  /// logging, return with colour left as the caller passed it, so a caller's own custom value is
  /// kept.
  /// </summary>
  public static void ApplyColourSet(ColourSet colourSet, ref ColourRGB colour) {
    switch (colourSet) {
    case ColourSet.White: {
      colour = Colour.White;
      return;
    }
    case ColourSet.Yellow: {
      colour = new ColourRGB(1.0f, 0.996f, 0.91f).A(0.95f);
      return;
    }
    case ColourSet.Blue: {
      colour = new ColourRGB(0.85f, 0.89f, 1.0f);
      return;
    }
    case ColourSet.Red: {
      colour = new ColourRGB(1.0f, 0.92f, 0.9f);
      return;
    }
    case ColourSet.Custom: {
      break;
    }
    default: {
      Log.e(StringTable.pX() + colourSet.ToString());
      break;
    }
    }
  }

  public class Options {

    public LightPresets.System System;

    public ColourSet ColourSet;

    public ColourRGB MainColour;

    public float DirectionalAmbientLevel;

    public float PointAmbientLevel;

    public float PointIntensity;

    public float PointYPos;

    public float PointHeight;

    public Options() {
      this.ResetDefaults();
    }

    public void ResetDefaults() {
      System = LightPresets.System.Point;
      ColourSet = ColourSet.Yellow;
      DirectionalAmbientLevel = 0.2f;
      PointAmbientLevel = 0.6f;
      PointIntensity = 1.2f;
      PointYPos = 0.0f;
      PointHeight = 30.0f;
      LightPresets.ApplyColourSet(ColourSet, ref MainColour);
    }

    public void EnsureValidColour() {
      ColourRGB black = Colour.Black;
      // A PointIntensity below 0.1, for example 0.05, resets every field, ColourSet and MainColour
      // included, not only the one that failed.
      if (MainColour.a(ref black) || PointIntensity < 0.1f) {
        Log.e(StringTable.avE());
        this.ResetDefaults();
        return;
      }
    }

    public override string ToString() {
      return StringTable.ave() + System.ToString() + StringTable.avF() + ColourSet.ToString() + StringTable.avf() + DirectionalAmbientLevel.ToString() + StringTable.avG() + PointAmbientLevel.ToString() + StringTable.avg() + PointIntensity.ToString() + StringTable.avH() + PointYPos.ToString() + StringTable.avh() + PointHeight.ToString();
    }

  }

  public enum ColourSet {

    White, Yellow, Blue, Red, Custom

  }

  public enum System {

    Directional, Point

  }

}
}
