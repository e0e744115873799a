using AssetLoader = Core.CardPile;
using App.Toolkit;
using Engine;
using Microsoft.Xna.Framework;
using Resources;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text.RegularExpressions;

namespace Core {

	/// <summary>
	/// Loads the mesh parts of a model from a text model file.
	/// Each part gets vertex, normal and texture coordinate buffers, material colours and an optional texture.
	///</summary>
	public class ObjLoader {
		/// <summary>
		/// Loading has begun and the data is available.
		/// </summary>
		bool Successful;
		/// <summary>
		/// Current state of the line parser.
		/// </summary>
		sbyte ParseState;
		/// <summary>
		/// Current nesting depth of transform blocks.
		/// </summary>
		int MatrixDepth;
		/// <summary>
		/// Which transform matrices were read and still have to be applied.
		/// </summary>
		List<bool> MatrixValid;
		/// <summary>
		/// Transform matrices per nesting depth.
		/// </summary>
		List<Matrix> Matrices;
		/// <summary>
		/// Progress of reading the material block.
		/// </summary>
		sbyte MaterialPhase;
		/// <summary>
		/// Index of the material being read.
		/// </summary>
		int MaterialIndex;
		/// <summary>
		/// Coordinate system preferences of the current load.
		/// </summary>
		ModelLoader.LoadOptions Options;
		/// <summary>
		/// Was an invalid parser state reported already?
		/// </summary>
		bool InvalidProcess;
		/// <summary>
		/// Texture coordinates were read for the current part.
		/// </summary>
		bool HasUVs;
		/// <summary>
		/// Scale the vertex coordinates?
		/// </summary>
		bool ScaleEnabled;
		int VertexIndex;
		int NormalIndex;
		int FaceIndex;
		int MaterialRefCount;
		int MaterialRef;
		int MaterialRefIndex;
		/// <summary>
		/// Scale applied to the vertex coordinates.
		/// </summary>
		Vector3 Scale;
		List<MaterialEntry> MaterialList;
		MaterialEntry[] Materials;
		ModelLoader Model;
		ModelLoader.MeshPart CurrentPart;
		int PartIndex;
		List<TextureEntry> Textures;
		/// <summary>
		/// Clear materials and mesh data when the parser state is reset.
		/// </summary>
		bool ResetMaterials;
		ModelLoader.IndexFilter ProgressHandler;
		StorageFile DumpFile;
		bool DumpEnabled;
		bool ConsoleDebug;
		bool Verbose;
		uint LineNumber;
		/// <summary>
		/// List of vertex coordinates.
		/// </summary>
		public Vector3[] positions;
		/// <summary>
		/// List of normal vectors.
		/// </summary>
		public Vector3[] normals;
		/// <summary>
		/// List of vertex index tuples that describe a face on the mesh.
		/// </summary>
		public FaceIndices[] faces;
		/// <summary>
		/// List of normal index tuples that describe a face on the mesh.
		/// </summary>
		public FaceIndices[] normalFaces;
		/// <summary>
		/// List of texture map coordinates(UV pairs).
		/// </summary>
		public Vector2[] uvs;
		/// <summary>
		/// The last name read from the file.
		/// </summary>
		public string currentName;
		FaceIndices Tarb;

		public void SetProgressHandler(ModelLoader.IndexFilter handler) {
			ProgressHandler = handler;
		}

		public void EnableVerbose() {
			Verbose = true;
		}

		public void EnableDebugLog() {
			DumpEnabled = true;
		}

		public void EnableConsoleDebug() {
			ConsoleDebug = true;
		}

		/// <summary>
		/// Pattern to detect and consume a single integer parameter.
		/// </summary>
		Regex Param1IntRE = new Regex(StringTable.Text2270());
		/// <summary>
		/// Pattern to detect and consume a single float parameter.
		/// </summary>
		Regex Param1FloatRE = new Regex(StringTable.Text2271());
		/// <summary>
		/// Pattern to detect and consume 3 integer parameters.
		/// </summary>
		Regex Param3IntRE = new Regex(StringTable.Text2272());
		/// <summary>
		/// Pattern to detect and consume 4 integer parameters.
		/// </summary>
		Regex Param4IntRE = new Regex(StringTable.Text2273());
		/// <summary>
		/// Pattern to detect and consume 2 float parameters.
		/// </summary>
		Regex Param2FloatRE = new Regex(StringTable.Text2274());
		/// <summary>
		/// Pattern to detect and consume 3 float parameters.
		/// </summary>
		Regex Param3FloatRE = new Regex(StringTable.Text2275());
		/// <summary>
		/// Pattern to detect and consume four float parameters.
		/// </summary>
		Regex Param4FloatRE = new Regex(StringTable.Text2276());
		Vector3 XYZArb = Vector3.Zero;
		Vector2 UVarb = Vector2.Zero;
		Vector2 UVdefault = new Vector2(0.9999f, 0.9999f);

		/// <summary>
		/// Constructor.
		/// </summary>
		internal ObjLoader() {
			Successful = false;
			positions = null;
			normals = null;
			faces = null;
			normalFaces = null;
			uvs = null;
			currentName = null;
			ParseState = 0;
			MatrixDepth = 0;
			MatrixValid = null;
			Matrices = null;
			MaterialPhase = 0;
			MaterialIndex = 0;
			Options = default(ModelLoader.LoadOptions);
			InvalidProcess = false;
			HasUVs = false;
			ScaleEnabled = false;
			VertexIndex = 0;
			NormalIndex = 0;
			FaceIndex = 0;
			MaterialRefCount = 0;
			MaterialRef = -1;
			MaterialRefIndex = 0;
			MaterialList = null;
			Materials = null;
			Model = null;
			CurrentPart = null;
			PartIndex = 0;
			ResetMaterials = true;
			ProgressHandler = null;
			Verbose = false;
			LineNumber = 0u;
			DumpEnabled = false;
			ConsoleDebug = false;
		}
		/// <summary>
		/// Destructor.
		/// </summary>
		~ObjLoader() {
			// The dump stream is closed here too, for loads that returned early without closing
			// it.
			Reset();
			if(DumpFile != null && DumpFile.HasStream()) {
				DumpFile.Close();
			}
		}
		/// <summary>
		/// Clear all the data stored in this object and prepare a new load.
		/// </summary>
		/// <returns>
		/// Success?
		/// </returns>
		public bool BeginLoad() {
			// Data left from a load that never called Reset is logged and cleared before the new
			// load starts.
			if(positions != null || normals != null || faces != null || normalFaces != null || uvs != null || MatrixValid != null || Matrices != null || MaterialList != null || Materials != null) {
				Log.Error(StringTable.Text2277());
				Reset();
			}
			positions = null;
			normals = null;
			faces = null;
			normalFaces = null;
			uvs = null;
			MatrixValid = new List<bool>();
			Matrices = new List<Matrix>();
			MaterialList = new List<MaterialEntry>();
			Materials = null;
			// Successful is set before any line is read. The accessors then report data as
			// available even while a load is failing.
			Successful = true;
			return true;
		}

		/// <summary>
		/// Clean up all loaded and temporary data.
		/// </summary>
		public void Reset() {
			positions = null;
			normals = null;
			faces = null;
			normalFaces = null;
			uvs = null;
			MatrixValid = null;
			Matrices = null;
			MaterialList = null;
			Materials = null;
			Successful = false;
		}

		/// <summary>
		/// Load the parts of a model from the given file.
		/// </summary>
		/// <returns>
		/// Success?
		/// </returns>
		public bool Load(ModelLoader model, string fileName, string folder, Vector3 scale, ModelLoader.LoadOptions options, bool textureOption, AssetLoader.LoadMode mode, ModelLoader.NameResolver resolver) {
			if(!BeginLoad()) {
				Log.Error((Log.LogEntry)null);
				return false;
			}
			if(model == null || StringUtil.IsEmpty(fileName)) {
				Log.Critical((Log.LogEntry)null);
				return false;
			}
			Model = model;
			// The dump file is deleted and created again on every load, so it only holds the last
			// load.
			if(DumpEnabled) {
				string dumpPath = StringTable.Text2278();
				StorageFile.DeleteFile(dumpPath, true);
				DumpFile = new StorageFile();
				DumpFile.CreateStream(dumpPath, false);
			}
			if(Verbose) {
				Log.Debug(StringTable.Text2279());
				if(StringUtil.HasText(folder)) {
					Log.Debug(StringTable.Text2280() + folder + StringTable.Text174());
				} else {
					Log.Debug(StringTable.Text2281());
				}
				Log.Debug(StringTable.Text2279());
				Log.Debug(StringTable.Text2282());
			}
			LineNumber = 0u;
			PartIndex = 0;
			Options = options;
			Textures = new List<TextureEntry>();
			StorageFile reader = new StorageFile();
			if(!reader.OpenTextReader(fileName, true)) {
				Log.Error(StringTable.Text2283() + fileName + StringTable.Text174());
				return false;
			}
			// Count the parts.
			int partCount = 0;
			string line;
			while((line = reader.ReadLine()) != null) {
				string text = NormalizeLine(line);
				if(StringUtil.HasText(text) && text.Contains(StringTable.Text2284())) {
					partCount++;
				}
			}
			reader.Close();
			// A file without a single part marker is refused before the parts array is created.
			if(partCount == 0) {
				Log.Error(StringTable.Text2285());
				return false;
			}
			if(!reader.OpenTextReader(fileName, true)) {
				Log.Error(StringTable.Text2286() + fileName + StringTable.Text174());
				return false;
			}
			Model.Parts = new ModelLoader.MeshPart[partCount];
			for(int x = 0; x < partCount; x++) {
				Model.Parts[x] = new ModelLoader.MeshPart();
			}
			CurrentPart = model.Parts[PartIndex];
			Scale = scale;
			// This is an exact float comparison. A scale such as 1.0000001 still turns scaling on.
			if(scale.X == 1f && scale.Y == 1f && scale.Z == 1f) {
				ScaleEnabled = false;
			} else {
				ScaleEnabled = true;
			}
			if(DumpEnabled) {
				DumpFile.WriteLine(StringTable.Text2287());
				DumpFile.WriteLine(StringTable.Text2288() + model.Parts.Length.ToString() + StringTable.Text2289());
				DumpFile.WriteLine(StringTable.Text29());
				DumpFile.WriteLine(StringTable.Text2290());
				DumpFile.WriteLine(StringTable.Text2291());
				DumpFile.WriteLine(StringTable.Text29());
				DumpFile.WriteLine(StringTable.Text29());
			}
			if(ConsoleDebug) {
				Log.Debug(StringTable.Text2292());
				Log.Debug(StringTable.Text2293() + model.Parts.Length.ToString() + StringTable.Text2289());
				Log.Debug(StringTable.Text29());
				Log.Debug(StringTable.Text2294());
				Log.Debug(StringTable.Text2295());
				Log.Debug(StringTable.Text29());
				Log.Debug(StringTable.Text29());
			}
			// Loading.
			ResetParseState(true);
			MatrixDepth = 0;
			sbyte result = 0;
			do {
				string nextLine = reader.ReadLine();
				if(nextLine != null) {
					result = 1;
				} else {
					result = 0;
				}
				if(result > 0) {
					try {
						result = ParseLine(nextLine);
					} catch(Exception ex) {
						Log.Exception(ex, (string)null);
						result = 0;
					}
					if(result == 0) {
						reader.Close();
						return false;
					}
				}
				// A result of 2 means ParseLine has just filled the buffers of CurrentPart. The
				// code below finishes that part and moves on to the next.
				if(result == 2) {
					// A part is complete, set its colours.
					if(CurrentPart.BufferIndex >= 0) {
						CurrentPart.Colours.Ambient.Reset();
						CurrentPart.Colours.Emissive.Reset();
						CurrentPart.Colours.Diffuse.Reset();
						CurrentPart.Colours.Shininess = 127f;
						CurrentPart.Colours.Specular.SetDefault();
					} else if(Materials != null && Materials.Length != 0) {
						// A material reference out of range is logged and replaced by material 0.
						// Loading goes on.
						if(MaterialRef < 0 || MaterialRef >= Materials.Length) {
							Log.Error(StringTable.Text2296() + MaterialRef.ToString() + StringTable.Text27() + Materials.Length.ToString() + StringTable.Text28());
							MaterialRef = 0;
						}
						CurrentPart.Colours.Ambient = Materials[MaterialRef].Ambient;
						// Emissive is taken from the material's ambient colour, as is Ambient
						// itself.
						CurrentPart.Colours.Emissive = Materials[MaterialRef].Ambient;
						CurrentPart.Colours.Diffuse.Set(Materials[MaterialRef].Diffuse, 1f);
						CurrentPart.Colours.Shininess = Materials[MaterialRef].Shininess;
						CurrentPart.Colours.Specular.Set(Materials[MaterialRef].Specular, 1f);
						if(Verbose) {
							Log.Debug(StringTable.Text2297() + Materials[MaterialRef].ToString());
						}
					} else {
						Log.Error(StringTable.Text2298());
					}
					if(Verbose) {
						Log.Debug(StringTable.Text2282());
						Log.Debug(StringTable.Text2299() + PartIndex.ToString() + StringTable.Text2300());
						Log.Debug(StringTable.Text2282());
					}
					// A progress handler that returns false stops the load. The parts filled so
					// far are kept in the model.
					if(ProgressHandler != null && !ProgressHandler.Invoke(PartIndex)) {
						reader.Close();
						return false;
					}
					PartIndex++;
					// More part-complete results than parts counted in the first pass stop the
					// load. Once the last part is done, CurrentPart becomes null.
					if(PartIndex > model.Parts.Length) {
						Log.Critical((Log.LogEntry)null);
						reader.Close();
						return false;
					}
					if(model.Parts != null && PartIndex < model.Parts.Length) {
						CurrentPart = model.Parts[PartIndex];
						ResetParseState(true);
					} else {
						CurrentPart = null;
						ResetParseState(false);
					}
					if(DumpEnabled) {
						DumpFile.WriteLine(StringTable.Text29());
						DumpFile.WriteLine(StringTable.Text2301());
						DumpFile.WriteLine(StringTable.Text2302());
						DumpFile.WriteLine(StringTable.Text29());
						DumpFile.WriteLine(StringTable.Text29());
						DumpFile.WriteLine(StringTable.Text29());
						DumpFile.WriteLine(StringTable.Text29());
						DumpFile.WriteLine(StringTable.Text29());
						DumpFile.WriteLine(StringTable.Text29());
						DumpFile.WriteLine(StringTable.Text2303());
						DumpFile.WriteLine(StringTable.Text2304() + PartIndex.ToString() + StringTable.Text2305());
						DumpFile.WriteLine(StringTable.Text29());
						DumpFile.WriteLine(StringTable.Text29());
					}
					if(ConsoleDebug) {
						Log.Debug(StringTable.Text29());
						Log.Debug(StringTable.Text2306());
						Log.Debug(StringTable.Text2307());
						Log.Debug(StringTable.Text29());
						Log.Debug(StringTable.Text29());
						Log.Debug(StringTable.Text29());
						Log.Debug(StringTable.Text29());
						Log.Debug(StringTable.Text29());
						Log.Debug(StringTable.Text29());
						Log.Debug(StringTable.Text2308());
						Log.Debug(StringTable.Text2309() + PartIndex.ToString() + StringTable.Text2305());
						Log.Debug(StringTable.Text29());
						Log.Debug(StringTable.Text29());
					}
				}
			} while(result > 0);
			reader.Close();
			if(Verbose) {
				Log.Debug(StringTable.Text2282());
				Log.Debug(StringTable.Text2279());
				Log.Debug(StringTable.Text2310());
				Log.Debug(StringTable.Text2279());
				Log.Debug(StringTable.Text2282());
			}
			if(model.Parts == null || model.Parts.Length == 0) {
				Log.Error(StringTable.Text2255());
				return false;
			}
			// Load the textures of the parts.
			for(int y = 0; y < model.Parts.Length; y++) {
				ModelLoader.MeshPart part = model.Parts[y];
				// Only parts whose BufferIndex points into the texture list are handled here.
				// Parts without a texture keep whatever Material they had.
				if(part.BufferIndex >= 0 && part.BufferIndex < Textures.Count) {
					bool resolved = false;
					string texturePath = StringTable.Text29();
					// A resolver that returns null falls back to the default path. A resolver that
					// returns an empty string removes the part's texture (see below).
					if(resolver != null) {
						string name = resolver.Invoke(model, y, folder, Textures[part.BufferIndex].TexturePath);
						if(name != null) {
							resolved = true;
							texturePath = name;
						}
					}
					if(!resolved) {
						if(StringUtil.HasText(folder)) {
							string relativePath = Textures[part.BufferIndex].TexturePath;
							// A texture path that would leave the model folder, for example
							// "../x.png", or an absolute path, fails the whole load.
							if(!IsInsideFolder(folder, relativePath)) {
								Log.Error(StringTable.Text2268() + relativePath + StringTable.Text2311() + y.ToString() + StringTable.Text2312());
								return false;
							}
							texturePath = folder + StringTable.Text196() + relativePath;
						} else {
							texturePath = Textures[part.BufferIndex].TexturePath;
						}
					}
					if(resolved && StringUtil.IsEmpty(texturePath)) {
						if(part.Material != null) {
							part.Material.Unload();
							part.Material = null;
						}
						part.BufferIndex = -1;
					} else if(StringUtil.HasText(texturePath)) {
						if(part.Material == null) {
							part.Material = new AssetLoader(Model.Host, null, false);
						}
						// A failed texture load returns false at once. Parts already textured keep
						// their loaded materials.
						if(!part.Material.Load(texturePath, textureOption, mode)) {
							Log.Error(StringTable.Text2268() + texturePath + StringTable.Text2311() + y.ToString() + StringTable.Text2312());
							part.Material = null;
							return false;
						}
					} else {
						part.Material = null;
					}
				}
			}
			if(Verbose) {
				Log.Debug(StringTable.Text2282());
				Log.Debug(StringTable.Text2279());
				Log.Debug(StringTable.Text2313());
				Log.Debug(StringTable.Text2279());
				Log.Debug(StringTable.Text2282());
				Log.Debug(StringTable.Text2279());
				Log.Debug(StringTable.Text2279());
				Log.Debug(StringTable.Text2279());
				Log.Debug(StringTable.Text26());
				// Verbose is cleared after every load, so it has to be enabled again for each one.
				Verbose = false;
			}
			if(DumpEnabled) {
				DumpFile.WriteLine(StringTable.Text29());
				DumpFile.WriteLine(StringTable.Text2301());
				DumpFile.WriteLine(StringTable.Text2302());
				DumpFile.WriteLine(StringTable.Text29());
				DumpFile.Close();
			}
			if(ConsoleDebug) {
				Log.Debug(StringTable.Text29());
				Log.Debug(StringTable.Text2306());
				Log.Debug(StringTable.Text2307());
				Log.Debug(StringTable.Text29());
				Log.Debug(StringTable.Text29());
				Log.Debug(StringTable.Text29());
				Log.Debug(StringTable.Text29());
			}
			return true;
		}

		public void SetKeepMaterials(bool value) {
			ResetMaterials = !value;
		}

		/// <summary>
		/// Does the relative path stay inside the given folder?
		/// </summary>
		private static bool IsInsideFolder(string folder, string relativePath) {
			// An empty relative path counts as inside, because combining it with the folder gives
			// the folder itself.
			if(StringUtil.IsEmpty(relativePath)) {
				return true;
			}
			try {
				if(Path.IsPathRooted(relativePath)) {
					return false;
				}
				// A separator is added to the root, so a folder "tex" does not accept a path that
				// resolves into a sibling folder "tex2".
				string root = Path.GetFullPath(folder).TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar) + Path.DirectorySeparatorChar;
				string full = Path.GetFullPath(Path.Combine(root, relativePath));
				// The comparison ignores case, so paths that differ only in letter case count as
				// inside.
				return full.StartsWith(root, StringComparison.OrdinalIgnoreCase);
			} catch(Exception) {
				return false;
			}
		}

		/// <summary>
		/// Reset the parser for the next part.
		/// </summary>
		/// <param name="clearMesh">
		/// Also clear the mesh data?
		/// </param>
		public void ResetParseState(bool clearMesh) {
			ParseState = 0;
			MaterialPhase = 0;
			MaterialIndex = 0;
			InvalidProcess = false;
			VertexIndex = 0;
			NormalIndex = 0;
			FaceIndex = 0;
			MaterialRefIndex = 0;
			HasUVs = false;
			// When ResetMaterials is false, Materials and the mesh arrays carry over into the next
			// part. SetKeepMaterials(true) clears ResetMaterials.
			if(!ResetMaterials) {
				return;
			}
			Materials = null;
			// With clearMesh false, the arrays of the part just finished remain readable through
			// the public fields after the last part.
			if(clearMesh) {
				positions = null;
				normals = null;
				uvs = null;
				faces = null;
				normalFaces = null;
			}
		}

		/// <summary>
		/// Trim a line of the file.
		/// </summary>
		/// <returns>
		/// Null for an empty input, otherwise the trimmed line.
		/// </returns>
		public string NormalizeLine(string line) {
			// A null or empty line gives null. A line of only spaces and tabs gives Text29
			// instead, so callers test for both with StringUtil.IsEmpty.
			if(StringUtil.IsEmpty(line)) {
				return null;
			}
			string text = line.TrimStart(new char[] { '\t', ' ' });
			if(StringUtil.IsEmpty(text)) {
				return StringTable.Text29();
			}
			text = text.Replace(StringTable.Text2314(), StringTable.Text26());
			// Only line-ending characters are trimmed at the end. Trailing spaces stay, so the
			// parameter patterns must allow for them.
			text = text.TrimEnd(new char[] { '\n', '\r' });
			return text;
		}

		/// <summary>
		/// Interpret the next line of the file.
		/// </summary>
		/// <param name="nextLine">
		/// Next line of the file being iterated.
		/// </param>
		/// <returns>
		/// 0 - End of file or error.
		/// 1 - Normal line.
		/// 2 - A part is complete.
		/// </returns>
		public sbyte ParseLine(string nextLine) {
			if(nextLine == null) {
				return 0;
			}
			if(Verbose) {
				LineNumber++;
			}
			string line = NormalizeLine(nextLine);
			if(StringUtil.IsEmpty(line)) {
				return 1;
			}
			if(Verbose && LineNumber > 0u && ParseState > 0) {
				Log.Debug(StringTable.Text2315() + LineNumber.ToString() + StringTable.Text2316() + ParseState.ToString() + StringTable.Text2317() + MatrixDepth.ToString() + StringTable.Text2318() + line);
			}
			// The block markers are counted on every line, before the state switch and whatever
			// the state is. So MatrixDepth follows nesting even inside vertex or material data.
			if(line.Contains(StringTable.Text2319())) {
				MatrixDepth++;
				// The lists only grow. Coming back to a depth reuses the entry already there,
				// including a stale valid flag.
				if(Matrices.Count < MatrixDepth) {
					Matrices.Add(Matrix.Identity);
				}
				if(MatrixValid.Count < MatrixDepth) {
					MatrixValid.Add(false);
				}
			}
			if(line.Contains(StringTable.Text2320())) {
				MatrixDepth--;
				// A negative depth is only logged. Parsing goes on, and ComputeFinalMesh then runs
				// no loop iteration and applies no matrix.
				if(MatrixDepth < 0) {
					Log.Error(StringTable.Text2321() + MatrixDepth.ToString());
				}
			}
			int i0, i1, i2, i3;
			float x0, x1, x2, x3;
			switch(ParseState) {
				case 0:
				if(line.StartsWith(StringTable.Text2284())) {
					ParseState = 1;
				}
				// Two starts can both match one line. The later check wins, and the ParseState ==
				// 0 test keeps a line that already changed the state from going to 40.
				if(line.StartsWith(StringTable.Text2322())) {
					Regex keyRegex = new Regex(StringTable.Text2323());
					Match m = keyRegex.Match(line);
					if(m.Success) {
						// The key is added even when this definition never reaches its path line.
						// That entry keeps a null TexturePath.
						Textures.Add(new TextureEntry { MaterialKey = m.Groups[1].Value });
					}
					ParseState = 30;
				}
				if(ParseState == 0 && line.StartsWith(StringTable.Text2324())) {
					ParseState = 40;
				}
				break;

				/// Read vertex data.

				case 1:
				// A count line that does not match is logged and skipped. The state stays and the
				// next line is tried, and the same holds for every count and value state.
				if(IsParameterIntegerCount(line, out i0, true)) {
					if(i0 <= 0) {
						Log.Error(StringTable.Text2325());
						return 0;
					}
					positions = new Vector3[i0];
					VertexIndex = 0;
					ParseState = 2;
				}
				break;

				case 2:
				if(IsParameter3FloatXYZ(line, out x0, out x1, out x2, true)) {
					positions[VertexIndex].X = x0;
					positions[VertexIndex].Y = x1;
					positions[VertexIndex].Z = x2;
					VertexIndex++;
					// The next state starts only after exactly the announced number of vertices
					// has been read.
					if(VertexIndex >= positions.Length) {
						ParseState = 3;
					}
				}
				break;

				/// Read face data.

				case 3:
				if(IsParameterIntegerCount(line, out i0, true)) {
					if(i0 <= 0) {
						Log.Error(StringTable.Text2326());
						return 0;
					}
					faces = new FaceIndices[i0];
					FaceIndex = 0;
					ParseState = 4;
				}
				break;

				case 4:
				// A face line is "3;" or "4;" followed by its indices. Any other first character
				// ends the load.
				if(line.Length > 2 && line[0] == '3' && line[1] == ';') {
					if(IsParameter3IntegerOnly(line.Substring(2), out i0, out i1, out i2, true)) {
						// Out-of-range indices are logged and the slot is left at its default.
						// FaceIndex still advances, so the face count stays in step with the file.
						if(i0 >= 0 && i0 < positions.Length && i1 >= 0 && i1 < positions.Length && i2 >= 0 && i2 < positions.Length) {
							faces[FaceIndex] = new FaceIndices { VertexCount = 3, Index0 = i0, Index1 = i1, Index2 = i2 };
						} else {
							Log.Error(StringTable.Text2327() + line);
						}
					}
				} else if(line.Length > 2 && line[0] == '4' && line[1] == ';') {
					if(IsParameter4IntegerOnly(line.Substring(2), out i0, out i1, out i2, out i3, true)) {
						if(i0 >= 0 && i0 < positions.Length && i1 >= 0 && i1 < positions.Length && i2 >= 0 && i2 < positions.Length && i3 >= 0 && i3 < positions.Length) {
							faces[FaceIndex] = new FaceIndices { VertexCount = 4, Index0 = i0, Index1 = i1, Index2 = i2, Index3 = i3 };
						} else {
							Log.Error(StringTable.Text2327() + line);
						}
					}
				} else {
					Log.Error(StringTable.Text2328() + line[0].ToString() + StringTable.Text2329());
					return 0;
				}
				// FaceIndex advances even when the index list did not parse. The empty entry is
				// later rejected by BuildBuffers.
				FaceIndex++;
				if(FaceIndex >= faces.Length) {
					ParseState = 5;
				}
				break;

				case 5:
				// Both markers can move on from here. A part may list normals first, or go
				// straight to materials.
				if(line.Contains(StringTable.Text2330())) {
					ParseState = 6;
				}
				if(line.Contains(StringTable.Text2331())) {
					ParseState = 11;
				}
				break;

				/// Read normal vector data.

				case 6:
				if(IsParameterIntegerCount(line, out i0, true)) {
					if(i0 <= 0) {
						Log.Error(StringTable.Text2332());
						return 0;
					}
					normals = new Vector3[i0];
					NormalIndex = 0;
					ParseState = 7;
				}
				break;

				case 7:
				if(IsParameter3FloatXYZ(line, out x0, out x1, out x2, true)) {
					normals[NormalIndex].X = x0;
					normals[NormalIndex].Y = x1;
					normals[NormalIndex].Z = x2;
					// Normals are normalized when read, so file values need not have unit length.
					normals[NormalIndex].Normalize();
					NormalIndex++;
					if(NormalIndex >= normals.Length) {
						ParseState = 8;
					}
				}
				break;

				/// Read normal face data.

				case 8:
				if(IsParameterIntegerCount(line, out i0, true)) {
					// The normal face count must equal the vertex face count, because BuildBuffers
					// reads faces[i] and normalFaces[i] together.
					if(i0 != faces.Length) {
						Log.Error(StringTable.Text2333() + i0.ToString() + StringTable.Text2334() + faces.Length.ToString() + StringTable.Text32());
						return 0;
					}
					normalFaces = new FaceIndices[i0];
					FaceIndex = 0;
					ParseState = 9;
				}
				break;

				case 9:
				if(line.Length > 2 && line[0] == '3' && line[1] == ';') {
					if(IsParameter3IntegerOnly(line.Substring(2), out i0, out i1, out i2, true)) {
						if(i0 >= 0 && i0 < normals.Length && i1 >= 0 && i1 < normals.Length && i2 >= 0 && i2 < normals.Length) {
							normalFaces[FaceIndex] = new FaceIndices { VertexCount = 3, Index0 = i0, Index1 = i1, Index2 = i2 };
						} else {
							Log.Error(StringTable.Text2335() + line);
						}
					}
				} else if(line.Length > 2 && line[0] == '4' && line[1] == ';') {
					if(IsParameter4IntegerOnly(line.Substring(2), out i0, out i1, out i2, out i3, true)) {
						if(i0 >= 0 && i0 < normals.Length && i1 >= 0 && i1 < normals.Length && i2 >= 0 && i2 < normals.Length && i3 >= 0 && i3 < normals.Length) {
							normalFaces[FaceIndex] = new FaceIndices { VertexCount = 4, Index0 = i0, Index1 = i1, Index2 = i2, Index3 = i3 };
						} else {
							Log.Error(StringTable.Text2335() + line);
						}
					}
				} else {
					Log.Error(StringTable.Text2328() + line[0].ToString() + StringTable.Text2336());
					return 0;
				}
				FaceIndex++;
				if(FaceIndex >= faces.Length) {
					ParseState = 10;
				}
				break;

				case 10:
				// Materials were read before the normals. A part without a texture completes here,
				// and a textured part waits for its UV block.
				if(MaterialPhase > 0) {
					if(CurrentPart.BufferIndex < 0) {
						if(!ComputeFinalMesh()) {
							return 0;
						}
						return 2;
					}
					if(line.Contains(StringTable.Text2337())) {
						ParseState = 20;
					}
				} else if(line.Contains(StringTable.Text2331())) {
					// Going up by one lands on state 11, the material count.
					ParseState++;
				}
				break;

				/// Read material data.

				case 11:
				if(IsParameterIntegerCount(line, out i0, true)) {
					if(i0 <= 0) {
						Log.Error(StringTable.Text2298());
						return 0;
					}
					MaterialIndex = 0;
					Materials = new MaterialEntry[i0];
					MaterialPhase = 1;
					ParseState++;
				}
				break;

				case 12:
				// No range check is made here. A count of zero or less makes the next reference
				// line move on right away.
				if(IsParameterIntegerCount(line, out i0, true)) {
					MaterialRefCount = i0;
					MaterialRefIndex = 0;
					MaterialRef = -1;
					ParseState++;
				}
				break;

				case 13:
				if(IsParameterIntegerCount(line, out i0, true)) {
					// Only the first reference is kept. Later ones that differ are only logged, so
					// a part uses a single material.
					if(MaterialRef < 0) {
						MaterialRef = i0;
					} else if(i0 != MaterialRef) {
						Log.Error(StringTable.Text2338() + i0.ToString() + StringTable.Text31() + MaterialRef.ToString() + StringTable.Text32());
					}
					MaterialRefIndex++;
					if(MaterialRefIndex >= MaterialRefCount) {
						// The last reference line is tested for the material start, so a material
						// beginning on that same line is not missed.
						if(line.StartsWith(StringTable.Text2322())) {
							ParseState = 15;
						} else {
							ParseState = 14;
						}
					}
				}
				break;

				case 14:
				if(line.StartsWith(StringTable.Text2322())) {
					ParseState = 15;
					// MaterialPhase 2 marks that a material body, not a texture reference, is
					// being read.
					MaterialPhase = 2;
					if(Materials == null || Materials.Length == 0) {
						Log.Error(StringTable.Text2298());
						return 0;
					}
					if(MaterialIndex < 0 || MaterialIndex >= Materials.Length) {
						Log.Error(StringTable.Text2339() + MaterialIndex.ToString() + StringTable.Text31() + Materials.Length.ToString() + StringTable.Text28());
						return 0;
					}
					Regex materialRegex = new Regex(StringTable.Text2340());
					Match m = materialRegex.Match(line);
					if(m.Success) {
						Materials[MaterialIndex].MaterialName = m.Groups[1].Value;
						Materials[MaterialIndex].Index = MaterialIndex;
					} else {
						Log.Error(StringTable.Text2341() + line);
						return 0;
					}
				} else {
					if(Materials == null || Materials.Length == 0) {
						Log.Error(StringTable.Text2298());
						return 0;
					}
					if(MaterialIndex < 0 || MaterialIndex >= Materials.Length) {
						Log.Error(StringTable.Text2339() + MaterialIndex.ToString() + StringTable.Text31() + Materials.Length.ToString() + StringTable.Text28());
						return 0;
					}
					Regex textureRegex = new Regex(StringTable.Text2342());
					Match m = textureRegex.Match(line);
					if(m.Success) {
						Materials[MaterialIndex].MaterialName = m.Groups[1].Value;
						Materials[MaterialIndex].Index = MaterialIndex;
					} else {
						Log.Error(StringTable.Text2343() + line);
						return 0;
					}
					if(StringUtil.HasText(Materials[MaterialIndex].MaterialName)) {
						CurrentPart.BufferIndex = -1;
						// The loop does not stop at the first match, so the last texture with an
						// equal key wins.
						for(int y = 0; y < Textures.Count; y++) {
							if(StringUtil.AreEqual(Materials[MaterialIndex].MaterialName, Textures[y].MaterialKey)) {
								CurrentPart.BufferIndex = y;
							}
						}
						// A missing texture is only logged. The part goes on without one.
						if(CurrentPart.BufferIndex == -1) {
							Log.Error(StringTable.Text2344() + Materials[MaterialIndex].MaterialName + StringTable.Text2345());
						}
						ParseState = 19;
					}
				}
				break;

				case 15:
				if(IsParameter4Float(line, out x0, out x1, out x2, out x3, true)) {
					Materials[MaterialIndex].Ambient = new ColourRGBA(x0, x1, x2, x3);
					ParseState++;
				}
				break;

				case 16:
				if(IsParameter1Float(line, out x0, true)) {
					Materials[MaterialIndex].Shininess = x0;
					ParseState++;
				}
				break;

				case 17:
				if(IsParameter4Float(line, out x0, out x1, out x2, out x3, true)) {
					Materials[MaterialIndex].Diffuse = new ColourRGB(x0, x1, x2);
					ParseState++;
				}
				break;

				case 18:
				if(IsParameter3FloatXYZ(line, out x0, out x1, out x2, true)) {
					Materials[MaterialIndex].Specular = new ColourRGB(x0, x1, x2);
					// After the specular colour the next material starts again at state 14, until
					// all announced materials are read.
					MaterialIndex++;
					if(MaterialIndex >= Materials.Length) {
						ParseState++;
					} else {
						ParseState = 14;
					}
				}
				break;

				case 19:
				if(line.StartsWith(StringTable.Text2330())) {
					ParseState = 6;
				} else if(CurrentPart.BufferIndex >= 0) {
					if(line.StartsWith(StringTable.Text2337())) {
						ParseState++;
					}
				} else {
					// Without a matched texture, a path given inline in the material is added to
					// the texture list and used for this part.
					if(line.StartsWith(StringTable.Text2346()) && line.Contains(StringTable.Text2050())) {
						Regex pathRegex = new Regex(StringTable.Text2347());
						Match m = pathRegex.Match(line);
						if(m.Success) {
							currentName = m.Groups[1].Value;
							Textures.Add(new TextureEntry { TexturePath = currentName });
							CurrentPart.BufferIndex = Textures.Count - 1;
							return 1;
						}
						Log.Error(StringTable.Text2348() + line);
						return 0;
					}
					// A part without a texture and with normals read completes here, with no UV
					// block.
					if(NormalIndex > 0) {
						if(!ComputeFinalMesh()) {
							return 0;
						}
						return 2;
					}
				}
				break;

				/// Read texture map UV data.

				case 20:
				if(IsParameterIntegerCount(line, out i0, true)) {
					// The UV count must equal the vertex count, because UVs are looked up by
					// vertex index.
					if(i0 != positions.Length) {
						Log.Error(StringTable.Text2349() + i0.ToString() + StringTable.Text727() + positions.Length.ToString() + StringTable.Text32());
						return 0;
					}
					uvs = new Vector2[i0];
					VertexIndex = 0;
					ParseState++;
				}
				break;

				case 21:
				if(IsParameter2FloatUV(line, out x0, out x1, true)) {
					uvs[VertexIndex].X = x0;
					uvs[VertexIndex].Y = x1;
					VertexIndex++;
					// The part is finished right after its last UV pair. No end marker is waited
					// for.
					if(VertexIndex >= positions.Length) {
						HasUVs = true;
						if(!ComputeFinalMesh()) {
							return 0;
						}
						return 2;
					}
				}
				break;

				/// Read a texture definition.

				case 30:
				if(line.Contains(StringTable.Text2350())) {
					ParseState++;
				}
				// A closing block marker before the path line gives the definition up and returns
				// to state 0.
				if(line.Contains(StringTable.Text2320())) {
					ParseState = 0;
				}
				break;

				case 31:
				if(Textures != null && Textures.Count > 0) {
					Regex pathRegex = new Regex(StringTable.Text2351());
					Match m = pathRegex.Match(line);
					if(m.Success) {
						currentName = m.Groups[1].Value;
						// The path is joined to the entry added last, so the key line must come
						// before its path line.
						string key = Textures[Textures.Count - 1].MaterialKey;
						if(StringUtil.IsEmpty(key)) {
							Log.Error(StringTable.Text2352());
							return 0;
						}
						Textures[Textures.Count - 1] = new TextureEntry { MaterialKey = key, TexturePath = currentName };
						ParseState = 0;
					} else {
						Log.Error(StringTable.Text2353() + line);
						return 0;
					}
				} else {
					Log.Error(StringTable.Text2354());
					return 0;
				}
				break;

				/// Read a transform matrix.

				case 40:
				if(line.Contains(StringTable.Text2355())) {
					Regex matrixRegex = new Regex(StringTable.Text2356());
					Match m = matrixRegex.Match(line);
					if(m.Success) {
						int index = MatrixDepth - 1;
						// MatrixDepth - 1 is the slot of the innermost open block. Depth 0 (no
						// block open) and depths past DefaultCapacity are refused.
						if(index < 0 || index >= ModelLoader.DefaultCapacity) {
							Log.Error(StringTable.Text2357() + MatrixDepth.ToString() + StringTable.Text2358());
							return 0;
						}
						float[] flt = new float[16];
						for(int k = 0; k < 16; k++) {
							// Groups 1 to 16 hold the matrix entries in row order, M11 through
							// M44, and are parsed with the invariant culture.
							if(!float.TryParse(m.Groups[k + 1].Value, NumberStyles.Float, CultureInfo.InvariantCulture, out flt[k])) {
								Log.Error(StringTable.Text801() + k.ToString() + StringTable.Text2359() + line);
								return 0;
							}
						}
						Log.Debug((Log.LogEntry)null);
						Matrices[index] = new Matrix(flt[0], flt[1], flt[2], flt[3], flt[4], flt[5], flt[6], flt[7], flt[8], flt[9], flt[10], flt[11], flt[12], flt[13], flt[14], flt[15]);
						MatrixValid[index] = true;
						ParseState++;
					} else {
						Log.Error(StringTable.Text2360() + line);
						return 0;
					}
				}
				break;

				case 41:
				if(line.Contains(StringTable.Text2320())) {
					ParseState = 0;
				}
				break;

				default:
				// An unknown state is reported once per part. Lines then keep returning 1 and are
				// ignored until the state is reset.
				if(!InvalidProcess) {
					Log.Error(StringTable.Text2361() + ParseState.ToString());
					InvalidProcess = true;
				}
				break;
			}
			return 1;
		}

		#region Regex Helpers.
		/// <summary>
		/// Read a loosely defined single parameter integer.
		/// </summary>
		/// <param name="test">
		/// Line to read.
		/// </param>
		/// <param name="a">
		/// Parameter to set.
		/// </param>
		/// <param name="showmessages">
		/// Write error messages?
		/// </param>
		/// <returns>
		/// Parameter read?
		/// </returns>
		bool IsParameterIntegerCount(string test, out int a, bool showmessages = false) {
			// The out value stays 0 on any failure, so callers must check the return value before
			// using it.
			a = 0;
			Match m = Param1IntRE.Match(test);
			if(!m.Success) {
				if(showmessages) {
					Log.Error(StringTable.Text2362() + test);
				}
				return false;
			}
			// A number too large for int fails TryParse and is reported as a parse error, not
			// wrapped.
			if(!int.TryParse(m.Groups[1].Value, NumberStyles.Integer, CultureInfo.InvariantCulture, out a)) {
				if(showmessages) {
					Log.Error(StringTable.Text2363() + test);
				}
				return false;
			}
			return true;
		}

		/// <summary>
		/// Read a loosely defined single parameter float.
		/// </summary>
		/// <param name="test">
		/// Line to read.
		/// </param>
		/// <param name="a">
		/// Parameter to set.
		/// </param>
		/// <param name="showmessages">
		/// Write error messages?
		/// </param>
		/// <returns>
		/// Parameter read?
		/// </returns>
		bool IsParameter1Float(string test, out float a, bool showmessages = false) {
			a = 0;
			Match m = Param1FloatRE.Match(test);
			if(!m.Success) {
				if(showmessages) {
					Log.Error(StringTable.Text2364() + test);
				}
				return false;
			}
			// The invariant culture makes "." the decimal point whatever the system locale is.
			if(!float.TryParse(m.Groups[1].Value, NumberStyles.Float, CultureInfo.InvariantCulture, out a)) {
				if(showmessages) {
					Log.Error(StringTable.Text2365() + test);
				}
				return false;
			}
			return true;
		}

		/// <summary>
		/// Read a loosely defined three parameter integer.
		/// </summary>
		/// <param name="test">
		/// Line to read.
		/// </param>
		/// <param name="a">
		/// First parameter to set.
		/// </param>
		/// <param name="b">
		/// Second parameter to set.
		/// </param>
		/// <param name="c">
		/// Third parameter to set.
		/// </param>
		/// <param name="showmessages">
		/// Write error messages?
		/// </param>
		/// <returns>
		/// Parameters read?
		/// </returns>
		bool IsParameter3IntegerOnly(string test, out int a, out int b, out int c, bool showmessages = false) {
			a = 0;
			b = 0;
			c = 0;
			Match m = Param3IntRE.Match(test);
			if(!m.Success) {
				if(showmessages) {
					Log.Error(StringTable.Text2366() + test);
				}
				return false;
			}
			if(!int.TryParse(m.Groups[1].Value, NumberStyles.Integer, CultureInfo.InvariantCulture, out a)) {
				if(showmessages) {
					Log.Error(StringTable.Text2367() + test);
				}
				return false;
			}
			if(!int.TryParse(m.Groups[2].Value, NumberStyles.Integer, CultureInfo.InvariantCulture, out b)) {
				if(showmessages) {
					Log.Error(StringTable.Text2368() + test);
				}
				return false;
			}
			if(!int.TryParse(m.Groups[3].Value, NumberStyles.Integer, CultureInfo.InvariantCulture, out c)) {
				if(showmessages) {
					Log.Error(StringTable.Text2369() + test);
				}
				return false;
			}
			return true;
		}

		/// <summary>
		/// Read a loosely defined four parameter integer.
		/// </summary>
		/// <param name="test">
		/// Line to read.
		/// </param>
		/// <param name="a">
		/// First parameter to set.
		/// </param>
		/// <param name="b">
		/// Second parameter to set.
		/// </param>
		/// <param name="c">
		/// Third parameter to set.
		/// </param>
		/// <param name="d">
		/// Fourth parameter to set.
		/// </param>
		/// <param name="showmessages">
		/// Write error messages?
		/// </param>
		/// <returns>
		/// Parameters read?
		/// </returns>
		bool IsParameter4IntegerOnly(string test, out int a, out int b, out int c, out int d, bool showmessages = false) {
			a = 0;
			b = 0;
			c = 0;
			d = 0;
			Match m = Param4IntRE.Match(test);
			if(!m.Success) {
				if(showmessages) {
					Log.Error(StringTable.Text2370() + test);
				}
				return false;
			}
			if(!int.TryParse(m.Groups[1].Value, NumberStyles.Integer, CultureInfo.InvariantCulture, out a)) {
				if(showmessages) {
					Log.Error(StringTable.Text2367() + test);
				}
				return false;
			}
			if(!int.TryParse(m.Groups[2].Value, NumberStyles.Integer, CultureInfo.InvariantCulture, out b)) {
				if(showmessages) {
					Log.Error(StringTable.Text2368() + test);
				}
				return false;
			}
			if(!int.TryParse(m.Groups[3].Value, NumberStyles.Integer, CultureInfo.InvariantCulture, out c)) {
				if(showmessages) {
					Log.Error(StringTable.Text2369() + test);
				}
				return false;
			}
			if(!int.TryParse(m.Groups[4].Value, NumberStyles.Integer, CultureInfo.InvariantCulture, out d)) {
				if(showmessages) {
					Log.Error(StringTable.Text2371() + test);
				}
				return false;
			}
			return true;
		}

		/// <summary>
		/// Read a loosely defined two parameter float.
		/// </summary>
		/// <param name="test">
		/// Line to read.
		/// </param>
		/// <param name="a">
		/// First parameter to set.
		/// </param>
		/// <param name="b">
		/// Second parameter to set.
		/// </param>
		/// <param name="showmessages">
		/// Write error messages?
		/// </param>
		/// <returns>
		/// Parameters read?
		/// </returns>
		bool IsParameter2FloatUV(string test, out float a, out float b, bool showmessages = false) {
			a = 0;
			b = 0;
			Match m = Param2FloatRE.Match(test);
			if(!m.Success) {
				if(showmessages) {
					Log.Error(StringTable.Text2372() + test);
				}
				return false;
			}
			if(!float.TryParse(m.Groups[1].Value, NumberStyles.Float, CultureInfo.InvariantCulture, out a)) {
				if(showmessages) {
					Log.Error(StringTable.Text2373() + test);
				}
				return false;
			}
			if(!float.TryParse(m.Groups[2].Value, NumberStyles.Float, CultureInfo.InvariantCulture, out b)) {
				if(showmessages) {
					Log.Error(StringTable.Text2374() + test);
				}
				return false;
			}
			return true;
		}

		/// <summary>
		/// Read a loosely defined three parameter float.
		/// </summary>
		/// <param name="test">
		/// Line to read.
		/// </param>
		/// <param name="a">
		/// First parameter to set.
		/// </param>
		/// <param name="b">
		/// Second parameter to set.
		/// </param>
		/// <param name="c">
		/// Third parameter to set.
		/// </param>
		/// <param name="showmessages">
		/// Write error messages?
		/// </param>
		/// <returns>
		/// Parameters read?
		/// </returns>
		bool IsParameter3FloatXYZ(string test, out float a, out float b,out float c, bool showmessages = false) {
			a = 0;
			b = 0;
			c = 0;
			Match m = Param3FloatRE.Match(test);
			if(!m.Success) {
				if(showmessages) {
					Log.Error(StringTable.Text2375() + test);
				}
				return false;
			}
			if(!float.TryParse(m.Groups[1].Value, NumberStyles.Float, CultureInfo.InvariantCulture, out a)) {
				if(showmessages) {
					Log.Error(StringTable.Text2373() + test);
				}
				return false;
			}
			if(!float.TryParse(m.Groups[2].Value, NumberStyles.Float, CultureInfo.InvariantCulture, out b)) {
				if(showmessages) {
					Log.Error(StringTable.Text2374() + test);
				}
				return false;
			}
			if(!float.TryParse(m.Groups[3].Value, NumberStyles.Float, CultureInfo.InvariantCulture, out c)) {
				if(showmessages) {
					Log.Error(StringTable.Text2376() + test);
				}
				return false;
			}
			return true;
		}

		/// <summary>
		/// Read a loosely defined four parameter float.
		/// </summary>
		/// <param name="test">
		/// Line to read.
		/// </param>
		/// <param name="a">
		/// First parameter to set.
		/// </param>
		/// <param name="b">
		/// Second parameter to set.
		/// </param>
		/// <param name="c">
		/// Third parameter to set.
		/// </param>
		/// <param name="d">
		/// Fourth parameter to set.
		/// </param>
		/// <param name="showmessages">
		/// Write error messages?
		/// </param>
		/// <returns>
		/// Parameters read?
		/// </returns>
		bool IsParameter4Float(string test, out float a, out float b,out float c, out float d, bool showmessages = false) {
			a = 0;
			b = 0;
			c = 0;
			d = 0;
			Match m = Param4FloatRE.Match(test);
			if(!m.Success) {
				if(showmessages) {
					Log.Error(StringTable.Text2377() + test);
				}
				return false;
			}
			if(!float.TryParse(m.Groups[1].Value, NumberStyles.Float, CultureInfo.InvariantCulture, out a)) {
				if(showmessages) {
					Log.Error(StringTable.Text2373() + test);
				}
				return false;
			}
			if(!float.TryParse(m.Groups[2].Value, NumberStyles.Float, CultureInfo.InvariantCulture, out b)) {
				if(showmessages) {
					Log.Error(StringTable.Text2374() + test);
				}
				return false;
			}
			if(!float.TryParse(m.Groups[3].Value, NumberStyles.Float, CultureInfo.InvariantCulture, out c)) {
				if(showmessages) {
					Log.Error(StringTable.Text2376() + test);
				}
				return false;
			}
			if(!float.TryParse(m.Groups[4].Value, NumberStyles.Float, CultureInfo.InvariantCulture, out d)) {
				if(showmessages) {
					Log.Error(StringTable.Text2378() + test);
				}
				return false;
			}
			return true;
		}
		#endregion

		/// <summary>
		/// Apply the read transforms and the coordinate system preferences, then fill the buffers of the current part.
		/// </summary>
		/// <returns>
		/// Success?
		/// </returns>
		bool ComputeFinalMesh() {
			uint x;
			bool transFormZ = false;
			Matrix tGroup = Matrix.Identity;
			Matrix t, rotation;
			bool twTf;
			for(int i = 0; i < MatrixDepth; i++) {
				if(MatrixValid[i]) {
					if(Verbose) {
						Log.Debug(StringTable.Text2282());
						Log.Debug(StringTable.Text2379() + i.ToString() + StringTable.Text2380());
						Log.Debug(StringTable.Text2282());
					}
					transFormZ = true;
					// MonoGame transforms row vectors, so the matrix on the left acts first. With
					// valid depths 0, 1 and 2, tGroup ends as M2 * M1 * M0: the innermost block's
					// matrix moves a vertex first and the outermost moves it last.
					tGroup = Matrix.Multiply(Matrices[i], tGroup);
				}
			}
			if(transFormZ) { // Apply the transforms read from the file.
				for(x = 0; x < positions.Length; x++) {
					positions[x] = Vector3.Transform(positions[x], tGroup);
				}
				// Only the translation entries M41, M42 and M43 of the combined matrix are cleared
				// before it is applied to the normals. The other entries are left as they are. The
				// normals are renormalized just below, so any change of length from the matrix is
				// removed.
				tGroup.M41 = 0;
				tGroup.M42 = 0;
				tGroup.M43 = 0;
				for(x = 0; x < normals.Length; x++) {
					normals[x] = Vector3.Transform(normals[x], tGroup);
					normals[x].Normalize();
				}
				if(MatrixDepth > 0) {
					// These flags are cleared after use, so the next part in the same file does
					// not get the same matrices applied a second time. Only the two deepest levels
					// are cleared. A valid matrix at a shallower depth is applied again to every
					// later part.
					MatrixValid[MatrixDepth - 1] = false; // Prevent second time application.
				}
				if(MatrixDepth > 1) {
					MatrixValid[MatrixDepth - 2] = false;
				}
			}
			/// Rotations from the coordinate system preferences.
			t = Matrix.Identity;
			twTf = false;
			// The order of the three rotations depends on UseBounds. It is X, then Y, then Z when
			// UseBounds is off, and Z, Y, X when it is on. Rotations do not commute, so swapping
			// these blocks changes the result for any model rotated on more than one axis.
			if(!Options.UseBounds) {
				if(Options.Offset.X != 0) {
					rotation = Matrix.CreateRotationX(Options.Offset.X);
					t = Matrix.Multiply(t, rotation);
					twTf = true;
				}
				if(Options.Offset.Y != 0) {
					rotation = Matrix.CreateRotationY(Options.Offset.Y);
					t = Matrix.Multiply(t, rotation);
					twTf = true;
				}
				if(Options.Offset.Z != 0) {
					rotation = Matrix.CreateRotationZ(Options.Offset.Z);
					t = Matrix.Multiply(t, rotation);
					twTf = true;
				}
			} else {
				if(Options.Offset.Z != 0) {
					rotation = Matrix.CreateRotationZ(Options.Offset.Z);
					t = Matrix.Multiply(t, rotation);
					twTf = true;
				}
				if(Options.Offset.Y != 0) {
					rotation = Matrix.CreateRotationY(Options.Offset.Y);
					t = Matrix.Multiply(t, rotation);
					twTf = true;
				}
				if(Options.Offset.X != 0) {
					rotation = Matrix.CreateRotationX(Options.Offset.X);
					t = Matrix.Multiply(t, rotation);
					twTf = true;
				}
			}
			// These are pure rotations, so the normals keep unit length and are not renormalized
			// here.
			if(twTf) {
				for(x = 0; x < positions.Length; x++) {
					positions[x] = Vector3.Transform(positions[x], t);
				}
				for(x = 0; x < normals.Length; x++) {
					normals[x] = Vector3.Transform(normals[x], t);
				}
			}
			/// Output values.
			if(Options.MinBound.X) {
				for(x = 0; x < normals.Length; x++) {
					normals[x].X = -normals[x].X;
				}
			}
			if(Options.MinBound.Y) {
				for(x = 0; x < normals.Length; x++) {
					normals[x].Y = -normals[x].Y;
				}
			}
			if(Options.MinBound.Z) {
				for(x = 0; x < normals.Length; x++) {
					normals[x].Z = -normals[x].Z;
				}
			}
			if(Options.MaxBound.X) {
				for(x = 0; x < positions.Length; x++) {
					positions[x].X = -positions[x].X;
				}
			}
			if(Options.MaxBound.Y) {
				for(x = 0; x < positions.Length; x++) {
					positions[x].Y = -positions[x].Y;
				}
			}
			if(Options.MaxBound.Z) {
				for(x = 0; x < positions.Length; x++) {
					positions[x].Z = -positions[x].Z;
				}
			}
			// Mirror swaps Y and Z of the positions, and Centered does the same for the normals.
			// The two options are independent of each other.
			if(Options.Mirror) {
				for(x = 0; x < positions.Length; x++) {
					float swap = positions[x].Z;
					positions[x].Z = positions[x].Y;
					positions[x].Y = swap;
				}
			}
			if(Options.Centered) {
				for(x = 0; x < normals.Length; x++) {
					float swap = normals[x].Z;
					normals[x].Z = normals[x].Y;
					normals[x].Y = swap;
				}
			}
			// Smooth turns U into 1 - U, and KeepIndices below turns V into 1 - V. For example,
			// 0.25 becomes 0.75. Both run only when texture coordinates were read, because uvs is
			// null otherwise.
			if(HasUVs && Options.Smooth) {
				for(x = 0; x < positions.Length; x++) {
					uvs[x].X = 1 - uvs[x].X;
				}
			}
			if(HasUVs && Options.KeepIndices) {
				for(x = 0; x < positions.Length; x++) {
					uvs[x].Y = 1 - uvs[x].Y;
				}
			}
			// Scale is applied last, after the file transforms, rotations and flips, and only to
			// positions. Normals are never scaled.
			if(ScaleEnabled) {
				for(x = 0; x < positions.Length; x++) {
					positions[x].X *= Scale.X;
					positions[x].Y *= Scale.Y;
					positions[x].Z *= Scale.Z;
				}
			}
			if(DumpEnabled) {
				DumpFile.WriteLine(StringTable.Text2381());
				DumpFile.WriteLine(StringTable.Text29());
				DumpFile.WriteLine(StringTable.Text2382());
				DumpFile.WriteLine(StringTable.Text29());
			}
			if(ConsoleDebug) {
				Log.Debug(StringTable.Text2383());
				Log.Debug(StringTable.Text29());
				Log.Debug(StringTable.Text2384());
				Log.Debug(StringTable.Text29());
			}
			// BuildBuffers refuses a part whose buffers are already set. So ComputeFinalMesh must
			// run only once per part.
			if(!BuildBuffers()) {
				return false;
			}
			if(DumpEnabled) {
				DumpFile.WriteLine(StringTable.Text2385());
			}
			if(DumpEnabled) {
				Log.Debug(StringTable.Text2386());
			}
			return true;
		}
		/// <summary>
		/// Fill the vertex, normal and texture buffers of the current part from the read faces.
		/// </summary>
		/// <returns>
		/// Success?
		/// </returns>
		bool BuildBuffers() {
			if(positions == null || positions.Length == 0) {
				Log.Error(StringTable.Text2325());
				return false;
			}
			if(faces == null || faces.Length == 0) {
				Log.Error(StringTable.Text2326());
				return false;
			}
			if(CurrentPart == null) {
				Log.Critical((Log.LogEntry)null);
				return false;
			}
			// At this point no buffer has been allocated for this part yet, so a plain return
			// leaves nothing half filled. The later checks clear the part because Positions is
			// already set by then.
			if(CurrentPart.Positions != null) {
				Log.Error(StringTable.Text2387());
				return false;
			}
			// Every face gets room for exactly one triangle: 9 position floats, 9 normal floats
			// and 6 texture floats. For example, 10 faces give arrays of 90, 90 and 60.
			// VertexCount holds the face count, not the vertex count.
			CurrentPart.Positions = new float[faces.Length * 3 * 3];
			if(CurrentPart.Normals != null) {
				Log.Error(StringTable.Text2388());
				ClearCurrentPart();
				return false;
			}
			CurrentPart.Normals = new float[faces.Length * 3 * 3];
			if(CurrentPart.TexCoords != null) {
				Log.Error(StringTable.Text2389());
				ClearCurrentPart();
				return false;
			}
			CurrentPart.TexCoords = new float[faces.Length * 3 * 2];
			// Quad faces keep their slots in these arrays, but nothing is written to them below.
			// Those slots stay zero.
			CurrentPart.VertexCount = faces.Length;
			for(int i = 0; i < faces.Length; i++) {
				int v0, v1, v2, n0, n1, n2;
				if(faces[i].VertexCount == 3) {
					// Trim swaps the second and third index, which reverses the triangle's
					// winding. The normal indices further down are swapped the same way, so each
					// normal stays with its vertex.
					if(Options.Trim) {
						v0 = faces[i].Index0;
						v1 = faces[i].Index2;
						v2 = faces[i].Index1;
					} else {
						v0 = faces[i].Index0;
						v1 = faces[i].Index1;
						v2 = faces[i].Index2;
					}
					// Only the upper bound is checked here. ParseLine already rejected negative
					// indices for faces that were accepted.
					if(v0 >= positions.Length || v1 >= positions.Length || v2 >= positions.Length) {
						Log.Error(StringTable.Text2390() + v0.ToString() + StringTable.Text31() + v1.ToString() + StringTable.Text31() + v2.ToString() + StringTable.Text32());
						return false;
					}
					if(Options.Trim) {
						n0 = normalFaces[i].Index0;
						n1 = normalFaces[i].Index2;
						n2 = normalFaces[i].Index1;
					} else {
						n0 = normalFaces[i].Index0;
						n1 = normalFaces[i].Index1;
						n2 = normalFaces[i].Index2;
					}
					if(n0 >= normals.Length || n1 >= normals.Length || n2 >= normals.Length) {
						Log.Error(StringTable.Text2391() + n0.ToString() + StringTable.Text31() + n1.ToString() + StringTable.Text31() + n2.ToString() + StringTable.Text32());
						ClearCurrentPart();
						return false;
					}
					// The texture coordinates are looked up by vertex index (v0, v1, v2), not by a
					// separate index. That is why ParseLine requires exactly one UV pair per
					// vertex.
					if(HasUVs) {
						int u = i * 9; // Floats strided by three per vertex, three vertexes per triangle.
						CurrentPart.Positions[u] = positions[v0].X;
						CurrentPart.Positions[u + 1] = positions[v0].Y;
						CurrentPart.Positions[u + 2] = positions[v0].Z;
						CurrentPart.Positions[u + 3] = positions[v1].X;
						CurrentPart.Positions[u + 4] = positions[v1].Y;
						CurrentPart.Positions[u + 5] = positions[v1].Z;
						CurrentPart.Positions[u + 6] = positions[v2].X;
						CurrentPart.Positions[u + 7] = positions[v2].Y;
						CurrentPart.Positions[u + 8] = positions[v2].Z;
						CurrentPart.Normals[u] = normals[n0].X;
						CurrentPart.Normals[u + 1] = normals[n0].Y;
						CurrentPart.Normals[u + 2] = normals[n0].Z;
						CurrentPart.Normals[u + 3] = normals[n1].X;
						CurrentPart.Normals[u + 4] = normals[n1].Y;
						CurrentPart.Normals[u + 5] = normals[n1].Z;
						CurrentPart.Normals[u + 6] = normals[n2].X;
						CurrentPart.Normals[u + 7] = normals[n2].Y;
						CurrentPart.Normals[u + 8] = normals[n2].Z;
						u = i * 6; // Floats strided by two per vertex, three vertexes per triangle.
						CurrentPart.TexCoords[u] = uvs[v0].X;
						CurrentPart.TexCoords[u + 1] = uvs[v0].Y;
						CurrentPart.TexCoords[u + 2] = uvs[v1].X;
						CurrentPart.TexCoords[u + 3] = uvs[v1].Y;
						CurrentPart.TexCoords[u + 4] = uvs[v2].X;
						CurrentPart.TexCoords[u + 5] = uvs[v2].Y;
						if(DumpEnabled) {
							Log.Debug((Log.LogEntry)null);
						}
						if(ConsoleDebug) {
							Log.Debug(StringTable.Text2392() + normals[n0].ToString() + StringTable.Text2289());
							Log.Debug(StringTable.Text2393() + uvs[v0].ToString() + StringTable.Text2289());
							Log.Debug(StringTable.Text2394() + positions[v0].ToString() + StringTable.Text2289());
							Log.Debug(StringTable.Text2392() + normals[n1].ToString() + StringTable.Text2289());
							Log.Debug(StringTable.Text2393() + uvs[v1].ToString() + StringTable.Text2289());
							Log.Debug(StringTable.Text2394() + positions[v1].ToString() + StringTable.Text2289());
							Log.Debug(StringTable.Text2392() + normals[n2].ToString() + StringTable.Text2289());
							Log.Debug(StringTable.Text2393() + uvs[v2].ToString() + StringTable.Text2289());
							Log.Debug(StringTable.Text2394() + positions[v2].ToString() + StringTable.Text2289());
						}
					} else {
						// Without texture coordinates, a triangle still gets its positions and
						// normals. Its TexCoords slots stay zero.
						Log.Error(StringTable.Text2395());
						int u = i * 9; // Floats strided by three per vertex, three vertexes per triangle.
						CurrentPart.Positions[u] = positions[v0].X;
						CurrentPart.Positions[u + 1] = positions[v0].Y;
						CurrentPart.Positions[u + 2] = positions[v0].Z;
						CurrentPart.Positions[u + 3] = positions[v1].X;
						CurrentPart.Positions[u + 4] = positions[v1].Y;
						CurrentPart.Positions[u + 5] = positions[v1].Z;
						CurrentPart.Positions[u + 6] = positions[v2].X;
						CurrentPart.Positions[u + 7] = positions[v2].Y;
						CurrentPart.Positions[u + 8] = positions[v2].Z;
						CurrentPart.Normals[u] = normals[n0].X;
						CurrentPart.Normals[u + 1] = normals[n0].Y;
						CurrentPart.Normals[u + 2] = normals[n0].Z;
						CurrentPart.Normals[u + 3] = normals[n1].X;
						CurrentPart.Normals[u + 4] = normals[n1].Y;
						CurrentPart.Normals[u + 5] = normals[n1].Z;
						CurrentPart.Normals[u + 6] = normals[n2].X;
						CurrentPart.Normals[u + 7] = normals[n2].Y;
						CurrentPart.Normals[u + 8] = normals[n2].Z;
						if(DumpEnabled) {
							Log.Debug((Log.LogEntry)null);
						}
					}
				} else if(faces[i].VertexCount == 4) {
					int v3;
					// A quad is reordered 0, 3, 2, 1 under Trim. This reverses its winding and
					// keeps the first corner fixed.
					if(Options.Trim) {
						v0 = faces[i].Index0;
						v1 = faces[i].Index3;
						v2 = faces[i].Index2;
						v3 = faces[i].Index1;
					} else {
						v0 = faces[i].Index0;
						v1 = faces[i].Index1;
						v2 = faces[i].Index2;
						v3 = faces[i].Index3;
					}
					if(v0 >= positions.Length || v1 >= positions.Length || v2 >= positions.Length || v3 >= positions.Length) {
						Log.Error(StringTable.Text2390() + v0.ToString() + StringTable.Text31() + v1.ToString() + StringTable.Text31() + v2.ToString() + StringTable.Text31() + v3.ToString() + StringTable.Text32());
						return false;
					}
					int n3;
					if(Options.Trim) {
						n0 = normalFaces[i].Index0;
						n1 = normalFaces[i].Index3;
						n2 = normalFaces[i].Index2;
						n3 = normalFaces[i].Index1;
					} else {
						n0 = normalFaces[i].Index0;
						n1 = normalFaces[i].Index1;
						n2 = normalFaces[i].Index2;
						n3 = normalFaces[i].Index3;
					}
					if(n0 >= normals.Length || n1 >= normals.Length || n2 >= normals.Length || n3 >= normals.Length) {
						Log.Error(StringTable.Text2391() + n0.ToString() + StringTable.Text31() + n1.ToString() + StringTable.Text31() + n2.ToString() + StringTable.Text31() + n3.ToString() + StringTable.Text32());
						ClearCurrentPart();
						return false;
					}
					if(HasUVs) {
						Log.Error(StringTable.Text2396());
						if(DumpEnabled) {
							Log.Debug((Log.LogEntry)null);
						}
					} else {
						Log.Error(StringTable.Text2396());
						if(DumpEnabled) {
							Log.Debug((Log.LogEntry)null);
						}
					}
					if(DumpEnabled) {
						Log.Debug((Log.LogEntry)null);
					}
					if(ConsoleDebug) {
						Log.Debug(StringTable.Text2392() + normals[n0].ToString() + StringTable.Text28());
						Log.Debug(StringTable.Text2394() + positions[v0].ToString() + StringTable.Text28());
						Log.Debug(StringTable.Text2392() + normals[n1].ToString() + StringTable.Text28());
						Log.Debug(StringTable.Text2394() + positions[v1].ToString() + StringTable.Text28());
						Log.Debug(StringTable.Text2392() + normals[n2].ToString() + StringTable.Text28());
						Log.Debug(StringTable.Text2394() + positions[v2].ToString() + StringTable.Text28());
					}
				} else {
					// This also catches an entry whose face line failed to parse. Such an entry
					// keeps the default VertexCount of 0.
					Log.Error(faces[i].VertexCount.ToString() + StringTable.Text2397());
					ClearCurrentPart();
					return false;
				}
			}
			return true;
		}

		/// <summary>
		/// Clear the model part that is being loaded.
		/// </summary>
		void ClearCurrentPart() {
			// Clearing works through the model by PartIndex. With no model or an index out of
			// range it does nothing.
			if(Model == null) {
				return;
			}
			if(Model.Parts == null || PartIndex < 0 || PartIndex >= Model.Parts.Length) {
				return;
			}
			Model.ClearPart(PartIndex);
		}

		#region Data Accessor Methods.
		/// <summary>
		/// Get total number of vertex coordinates.
		/// </summary>
		/// <returns>
		/// Total length of reference array.
		/// </returns>
		int AccessVerticiesLength() {
			if(!Successful) {
				Log.Error(StringTable.Text2398());
				return 0;
			}
			if(positions == null) {
				Log.Error(StringTable.Text2399());
				return 0;
			}
			return positions.Length;
		}
		/// <summary>
		/// Retrieve the i'th Vertex coordinate.
		/// </summary>
		/// <param name="i">
		/// Index to the Vertex. This index is zero based.
		/// </param>
		/// <returns>
		/// A reference to the i'th Vertex.
		/// </returns>
		ref Vector3 AccessVertex(int i) {
			if(!Successful) {
				Log.Error(StringTable.Text2398());
				// All failures return a reference to the same shared fallback. A caller that
				// writes through it changes what later failing calls return.
				return ref XYZArb;
			}
			if(positions == null) {
				Log.Error(StringTable.Text2399());
				return ref XYZArb;
			}
			if(i < 0 || i >= positions.Length) {
				Log.Error(StringTable.Text2400() + i.ToString() + StringTable.Text27() + positions.Length.ToString() + StringTable.Text28());
				return ref XYZArb;
			}
			return ref positions[i];
		}

		/// <summary>
		/// Get total number of normal vectors.
		/// </summary>
		/// <returns>
		/// Total length of reference array.
		/// </returns>
		int AccessNormalLength() {
			if(!Successful) {
				Log.Error(StringTable.Text2398());
				return 0;
			}
			if(normals == null) {
				Log.Error(StringTable.Text2401());
				return 0;
			}
			return normals.Length;
		}
		/// <summary>
		/// Retrieve the i'th normal vector.
		/// </summary>
		/// <param name="i">
		/// Index to the normal vector.
		/// This index is zero based.
		/// </param>
		/// <returns>
		/// A reference to the i'th normal vector.
		/// </returns>
		ref Vector3 AccessNormal(int i) {
			if(!Successful) {
				Log.Error(StringTable.Text2398());
				return ref XYZArb;
			}
			if(normals == null) {
				Log.Error(StringTable.Text2401());
				return ref XYZArb;
			}
			if(i < 0 || i >= normals.Length) {
				Log.Error(StringTable.Text2400() + i.ToString() + StringTable.Text27() + normals.Length.ToString() + StringTable.Text28());
				return ref XYZArb;
			}
			return ref normals[i];
		}

		/// <summary>
		/// Get total number of faces.
		/// </summary>
		/// <returns>
		/// Total length of reference array.
		/// </returns>
		int AccessFaceLength() {
			if(!Successful) {
				Log.Error(StringTable.Text2402());
				return 0;
			}
			if(faces == null) {
				Log.Error(StringTable.Text2403());
				return 0;
			}
			return faces.Length;
		}
		/// <summary>
		/// Retrieve the i'th vertex index tuple.
		/// </summary>
		/// <param name="i">
		/// Index to the face.
		/// This index is zero based.
		/// </param>
		/// <returns>
		/// A reference to the i'th vertex index tuple.
		/// </returns>
		ref FaceIndices AccessFace(int i) {
			if(!Successful) {
				Log.Error(StringTable.Text2402());
				return ref Tarb;
			}
			if(faces == null) {
				Log.Error(StringTable.Text2403());
				return ref Tarb;
			}
			if(i < 0 || i >= faces.Length) {
				Log.Error(StringTable.Text2400() + i.ToString() + StringTable.Text92() + faces.Length.ToString() + StringTable.Text28());
				return ref Tarb;
			}
			return ref faces[i];
		}
		/// <summary>
		/// Retrieve the i'th normal index tuple.
		/// </summary>
		/// <param name="i">
		/// Index to the face.
		/// This index is zero based.
		/// </param>
		/// <returns>
		/// A reference to the i'th normal index tuple.
		/// </returns>
		ref FaceIndices AccessNormalFace(int i) {
			if(!Successful) {
				Log.Error(StringTable.Text2402());
				return ref Tarb;
			}
			if(normalFaces == null) {
				Log.Error(StringTable.Text2404());
				return ref Tarb;
			}
			if(i < 0 || i >= normalFaces.Length) {
				Log.Error(StringTable.Text2400() + i.ToString() + StringTable.Text92() + normalFaces.Length.ToString() + StringTable.Text28());
				return ref Tarb;
			}
			return ref normalFaces[i];
		}

		/// <summary>
		/// Retrieve the i'th texture map coordinate.
		/// </summary>
		/// <param name="i">
		/// Index to the texture coordinate.
		/// This index is zero based.
		/// </param>
		/// <returns>
		/// A reference to the i'th texture coordinate, or a default one when no coordinates were read.
		/// </returns>
		ref Vector2 AccessTextureMap(int i) {
			if(!Successful) {
				Log.Error(StringTable.Text2402());
				return ref UVarb;
			}
			// With no UVs read, every index gives the same shared default pair of 0.9999, whatever
			// the index is.
			if(!HasUVs) {
				return ref UVdefault;
			}
			if(i < 0 || i >= uvs.Length) {
				Log.Error(StringTable.Text2400() + i.ToString() + StringTable.Text92() + uvs.Length.ToString() + StringTable.Text28());
				return ref UVarb;
			}
			return ref uvs[i];
		}

		/// <summary>
		/// Retrieve the texture path of the current part.
		/// </summary>
		/// <returns>
		/// The texture path, or Null if the current part has no texture.
		/// </returns>
		string AccessTexturePath() {
			if(!Successful) {
				Log.Error(StringTable.Text2402());
				return null;
			}
			if(CurrentPart == null) {
				Log.Error(StringTable.Text2405());
				return null;
			}
			if(CurrentPart.BufferIndex < 0) {
				return null;
			}
			// BufferIndex is an index into Textures, so this relies on the list still holding the
			// entries of the load in progress.
			return Textures[CurrentPart.BufferIndex].TexturePath;
		}
		#endregion

		/// <summary>
		/// A material read from the file.
		/// </summary>
		public struct MaterialEntry {
			public int Index;
			public string MaterialName;
			public ColourRGBA Ambient;
			public float Shininess;
			public ColourRGB Diffuse;
			public ColourRGB Specular;

			public override string ToString() {
				return Index.ToString() + StringTable.Text72() + MaterialName + StringTable.Text5288() + Ambient.ToString() + StringTable.Text5289() + Shininess.ToString() + StringTable.Text5290() + Diffuse.ToString() + StringTable.Text5291() + Specular.ToString() + StringTable.Text34();
			}
		}

		/// <summary>
		/// A texture read from the file.
		/// </summary>
		public struct TextureEntry {
			public string MaterialKey;
			public string TexturePath;
		}

		/// <summary>
		/// Index tuple that describes a triangle or a quad.
		/// </summary>
		public struct FaceIndices {
			/// <summary>
			/// VertexCount is 3 or 4 for a parsed face. 0 means the face line was not accepted.
			/// </summary>
			public sbyte VertexCount;
			public int Index0;
			public int Index1;
			public int Index2;
			public int Index3;
		}
	}
}
