/*
 * Maps layout attributes onto CardPile, writes CardPile and Attributes values to a text file,
 * resolves the folders that card images live in, and checks that the image files for slots and
 * generated cards exist. SetBasePath stores the current card folder in Caption, and RebuildLinks,
 * NeedsRebuild and GetBasePath all read that shared value, so each call to SetBasePath redirects
 * them. Slot paths are kept in Holders[i].LabelText; SetSlotPair, SetSlotPath, LoadSuits and
 * LoadRanks write them, and CheckSlot or FindSlotFile probe them against a fixed extension list.
 * ResetState2 sets IsInitialized to false and InitSlots sets it back to true after filling
 * Holders, so InitSlots runs after a reset.
 */
namespace CardsCore
{
 using System;

 public partial class Cards
 {
  /// <summary>
  /// Starts from the Attributes values, then overrides some of them depending on Attributes.Style.
  /// Style 0 picks a preset by the text of the slot-4 entry. If no preset name matches, the
  /// Attributes values stay, with Order 0 and a zero ShadowSize. Any other Style only changes
  /// Order.
  /// </summary>
  public void ApplyLayout()
  {
   // These baseline assignments run first so that each branch below only has to override the
   // fields it changes. Any field a branch does not set keeps the Attributes value or the zero set
   // here.
   CardPile.Order = 0;
   CardPile.ShadowLayer = Attributes.ShadowMode;
   CardPile.HeartsOffset = Attributes.HeartsOffset;
   CardPile.SpadesOffset = Attributes.SpadesOffset;
   CardPile.DiamondsOffset = Attributes.DiamondsOffset;
   CardPile.ClubsOffset = Attributes.ClubsOffset;
   CardPile.ShadowSize.Set(0f, 0f);

   if(Attributes.Style == 0)
   {
    // Through GetEntry, an out-of-range Slot4Index yields the Text380 marker instead of an entry
    // name, and that marker then goes through the same comparisons below.
    string slotName = this.GetSlot4((int)Attributes.Slot4Index);

    // The comparisons run in order and the first match wins, so two presets with the same text
    // would only ever reach the first one.
    if(global::App.Toolkit.StringUtil.AreEqual(slotName, Resources.StringTable.Text170()))
    {
     CardPile.Order = 0;
     CardPile.ShadowLayer = 1;
    }
    else if(global::App.Toolkit.StringUtil.AreEqual(slotName, Resources.StringTable.Text308()))
    {
     CardPile.Order = 4;
     CardPile.ShadowLayer = 2;
     // This preset overrides three suit offsets only. DiamondsOffset keeps the Attributes value
     // set above.
     CardPile.HeartsOffset = -0.09f;
     CardPile.SpadesOffset = 0.06f;
     CardPile.ClubsOffset = 0.06f;
     CardPile.ShadowSize.Set(0.9224694f, 0.7179867f);
    }
    else if(global::App.Toolkit.StringUtil.AreEqual(slotName, Resources.StringTable.Text107()))
    {
     CardPile.Order = 1;
     CardPile.ShadowLayer = 0;
     CardPile.ShadowSize.Set(1.098648f, 0.9549324f);
    }
    else if(global::App.Toolkit.StringUtil.AreEqual(slotName, Resources.StringTable.Text109()))
    {
     CardPile.Order = 4;
     CardPile.ShadowLayer = 2;
     // Unlike the Text308 preset, this one zeroes all four suit offsets, so every Attributes
     // offset is discarded.
     CardPile.HeartsOffset = 0f;
     CardPile.SpadesOffset = 0f;
     CardPile.DiamondsOffset = 0f;
     CardPile.ClubsOffset = 0f;
     CardPile.ShadowSize.Set(1.03746f, 0.81500405f);
    }
    else if(global::App.Toolkit.StringUtil.AreEqual(slotName, Resources.StringTable.Text110()))
    {
     CardPile.Order = 4;
     CardPile.ShadowLayer = 0;
     CardPile.ShadowSize.Set(1.1948589f, 1.0385579f);
    }
    else if(global::App.Toolkit.StringUtil.AreEqual(slotName, Resources.StringTable.Text111()))
    {
     CardPile.Order = 4;
     CardPile.ShadowLayer = 2;
     CardPile.HeartsOffset = -0.15f;
     CardPile.SpadesOffset = -0.15f;
     CardPile.DiamondsOffset = -0.15f;
     CardPile.ClubsOffset = -0.15f;
     CardPile.ShadowSize.Set(1.0841532f, 1.0574629f);
    }
    else if(global::App.Toolkit.StringUtil.AreEqual(slotName, Resources.StringTable.Text309()))
    {
     CardPile.Order = 1;
     CardPile.ShadowLayer = 0;
     CardPile.ShadowSize.Set(1.1217494f, 1.036643f);
    }
    else if(global::App.Toolkit.StringUtil.AreEqual(slotName, Resources.StringTable.Text310()))
    {
     CardPile.Order = 4;
     CardPile.ShadowLayer = 0;
     CardPile.ShadowSize.Set(1.0926118f, 0.92819977f);
    }
    else if(global::App.Toolkit.StringUtil.AreEqual(slotName, Resources.StringTable.Text311()))
    {
     CardPile.Order = 4;
     CardPile.ShadowLayer = 0;
     CardPile.ShadowSize.Set(0.987513f, 1.024974f);
    }
    else if(global::App.Toolkit.StringUtil.AreEqual(slotName, Resources.StringTable.Text312()))
    {
     CardPile.Order = 1;
     CardPile.ShadowLayer = 0;
     CardPile.ShadowSize.Set(1f, 1f);
    }
   }
   else if(Attributes.Style == 1)
   {
    // For Style 1, and for any Style other than 0 or 1 below, ShadowLayer and the suit offsets
    // keep their Attributes values, and ShadowSize stays zero.
    CardPile.Order = 1;
   }
   else
   {
    CardPile.Order = 4;
   }
  }

  /// <summary>
  /// Runs its checks in this order: phone-family device, HasSource, card lookup by name, then file
  /// path. The first check that fails returns false. Each failure except a null path writes an
  /// error log entry. On success, the result of SaveState for the card's path is returned.
  /// </summary>
  public bool TryPlay(string name)
  {
   if(global::App.Toolkit.DeviceProfile.IsPhoneFamily())
   {
    global::Core.Log.Error(Resources.StringTable.Text197());

    return false;
   }

   if(!HasSource)
   {
    global::Core.Log.Error(Resources.StringTable.Text182());

    return false;
   }

   CardDeck deck = this.GetCard(name);

   if(deck == null)
   {
    global::Core.Log.Error(Resources.StringTable.Text313() + name);

    return false;
   }

   // A null path returns false without logging anything here.
   string path = deck.GetFilePath(ListPath, false);

   if(path == null)
    return false;

   return SaveState(path);
  }

  /// <summary>
  /// Writes one line per value, each made of a string-table key followed by the value. A failed
  /// stream returns false. A failed writer closes the file before it returns false. The WriteLine
  /// calls are not checked, so after both opening steps succeed the method returns true.
  /// </summary>
  private bool SaveState(string path)
  {
   global::App.Toolkit.StorageFile file = new global::App.Toolkit.StorageFile();

   if(!file.CreateStream(path, false))
   {
    global::Core.Log.Error(Resources.StringTable.Text314() + path);
    return false;
   }

   if(!file.AttachWriter())
   {
    global::Core.Log.Error(Resources.StringTable.Text315() + path);
    file.Close();
    return false;
   }

   // Fetched once and reused for every line. The format applies only where it is passed. The rank,
   // corner, index and pip values further down use plain ToString.
   string format = Resources.StringTable.Text317();
   string separator = Resources.StringTable.Text26();

   file.WriteLine(Resources.StringTable.Text316() + CardPile.Transparency.ToString(format));
   // Booleans are written as 1 or 0 rather than as True or False.
   file.WriteLine(Resources.StringTable.Text318() + (CardPile.IsVisible ? 1 : 0).ToString());
   // Each colour goes on one line as its R, G and B components, each formatted and joined by the
   // separator.
   file.WriteLine(Resources.StringTable.Text319() + CardPile.BackColour.R.ToString(format) + separator +
    CardPile.BackColour.G.ToString(format) + separator +
    CardPile.BackColour.B.ToString(format));
   file.WriteLine(Resources.StringTable.Text320() + CardPile.BackLayer.ToString());
   file.WriteLine(Resources.StringTable.Text321() + CardPile.BackBounds.W.ToString(format));
   file.WriteLine(Resources.StringTable.Text322() + CardPile.BackBounds.H.ToString(format));
   file.WriteLine(Resources.StringTable.Text323() + CardPile.BackBounds.X.ToString(format));
   file.WriteLine(Resources.StringTable.Text324() + CardPile.BackBounds.Y.ToString(format));
   file.WriteLine(Resources.StringTable.Text325() + CardPile.BorderScale.ToString(format));
   file.WriteLine(Resources.StringTable.Text326() + CardPile.BackIndex.ToString());
   file.WriteLine(Resources.StringTable.Text327() + CardPile.BorderLayer.ToString());
   file.WriteLine(Resources.StringTable.Text328() + CardPile.BorderBounds.X.ToString(format));
   file.WriteLine(Resources.StringTable.Text329() + CardPile.BorderBounds.Y.ToString(format));
   file.WriteLine(Resources.StringTable.Text330() + CardPile.BorderBounds.W.ToString(format));
   file.WriteLine(Resources.StringTable.Text331() + CardPile.BorderBounds.H.ToString(format));
   file.WriteLine(Resources.StringTable.Text332() + CardPile.Order.ToString());
   file.WriteLine(Resources.StringTable.Text333() + CardPile.ShadowLayer.ToString());
   file.WriteLine(Resources.StringTable.Text334() + CardPile.HeartsColour.R.ToString(format) + separator +
    CardPile.HeartsColour.G.ToString(format) + separator +
    CardPile.HeartsColour.B.ToString(format));
   file.WriteLine(Resources.StringTable.Text335() + CardPile.DiamondsColour.R.ToString(format) + separator +
    CardPile.DiamondsColour.G.ToString(format) + separator +
    CardPile.DiamondsColour.B.ToString(format));
   file.WriteLine(Resources.StringTable.Text336() + CardPile.SpadesColour.R.ToString(format) + separator +
    CardPile.SpadesColour.G.ToString(format) + separator +
    CardPile.SpadesColour.B.ToString(format));
   file.WriteLine(Resources.StringTable.Text337() + CardPile.ClubsColour.R.ToString(format) + separator +
    CardPile.ClubsColour.G.ToString(format) + separator +
    CardPile.ClubsColour.B.ToString(format));
   file.WriteLine(Resources.StringTable.Text338() + CardPile.RankLayer.ToString());
   file.WriteLine(Resources.StringTable.Text339() + (CardPile.ShowRank ? 1 : 0).ToString());
   file.WriteLine(Resources.StringTable.Text340() + CardPile.SuitLayer.ToString());
   file.WriteLine(Resources.StringTable.Text341() + CardPile.RankBounds.X.ToString());
   file.WriteLine(Resources.StringTable.Text342() + CardPile.RankBounds.Y.ToString());
   file.WriteLine(Resources.StringTable.Text343() + CardPile.RankBounds.W.ToString());
   file.WriteLine(Resources.StringTable.Text344() + CardPile.RankBounds.H.ToString());
   file.WriteLine(Resources.StringTable.Text345() + CardPile.CornerLayer.ToString());
   file.WriteLine(Resources.StringTable.Text346() + CardPile.CornerSpacing.ToString());
   // The cast makes the line carry CornerStyle's numeric sbyte value instead of its default
   // ToString text.
   file.WriteLine(Resources.StringTable.Text347() + ((sbyte)CardPile.CornerStyle).ToString());
   file.WriteLine(Resources.StringTable.Text348() + CardPile.CornerSize.W.ToString());
   file.WriteLine(Resources.StringTable.Text349() + CardPile.CornerSize.H.ToString());
   file.WriteLine(Resources.StringTable.Text350() + CardPile.IndexBounds.W.ToString());
   file.WriteLine(Resources.StringTable.Text351() + CardPile.IndexBounds.H.ToString());
   file.WriteLine(Resources.StringTable.Text352() + CardPile.IndexBounds.X.ToString());
   file.WriteLine(Resources.StringTable.Text353() + CardPile.IndexBounds.Y.ToString());
   file.WriteLine(Resources.StringTable.Text354() + CardPile.IndexLayer.ToString());
   file.WriteLine(Resources.StringTable.Text355() + CardPile.PipBounds.X.ToString());
   file.WriteLine(Resources.StringTable.Text356() + CardPile.PipBounds.Y.ToString());
   file.WriteLine(Resources.StringTable.Text357() + CardPile.PipBounds.W.ToString());
   file.WriteLine(Resources.StringTable.Text358() + CardPile.PipBounds.H.ToString());
   file.WriteLine(Resources.StringTable.Text359() + Attributes.Option1.ToString());
   file.WriteLine(Resources.StringTable.Text360() + Attributes.Option2.ToString());
   file.WriteLine(Resources.StringTable.Text361() + Attributes.Option3.ToString());
   file.WriteLine(Resources.StringTable.Text362() + Attributes.Style.ToString());
   file.WriteLine(Resources.StringTable.Text363() + Attributes.Option4.ToString());
   file.WriteLine(Resources.StringTable.Text364() + Attributes.Option5.ToString());
   file.WriteLine(Resources.StringTable.Text365() + Attributes.Option6.ToString());
   // The slot lines store the entry text looked up through the index, not the index. An index out
   // of range writes the Text380 marker.
   file.WriteLine(Resources.StringTable.Text281() + this.GetSlot0((int)Attributes.Slot0Index));
   file.WriteLine(Resources.StringTable.Text283() + this.GetSlot1((int)Attributes.Slot1Index));
   file.WriteLine(Resources.StringTable.Text285() + this.GetSlot2((int)Attributes.Slot2Index));
   file.WriteLine(Resources.StringTable.Text287() + this.GetSlot3((int)Attributes.Slot3Index));
   file.WriteLine(Resources.StringTable.Text289() + this.GetSlot4((int)Attributes.Slot4Index));
   file.WriteLine(Resources.StringTable.Text291() + this.GetSlot5((int)Attributes.Slot5Index));
   file.WriteLine(Resources.StringTable.Text293() + this.GetSlot5((int)Attributes.Slot6Index));
   file.WriteLine(Resources.StringTable.Text295() + this.GetSlot5((int)Attributes.Slot7Index));
   file.WriteLine(Resources.StringTable.Text366() + Attributes.ShadowMode.ToString());
   file.Close();

   return true;
  }

  /// <summary>
  /// For the selected card, each of two passes takes one file from that card's folder and copies it
  /// over the file with the same name in every other card's folder, in both variants. Only files
  /// that already exist at the target are overwritten. The method stops on a phone-family device,
  /// when no card is selected, when the selected folder can't be set up, or when a source file is
  /// missing.
  /// </summary>
  public void RebuildLinks()
  {
   if(global::App.Toolkit.DeviceProfile.IsPhoneFamily())
   {
    global::Core.Log.Error(Resources.StringTable.Text197());

    return;
   }

   if(SelectedIndex < 0)
   {
    global::Core.Log.Error(Resources.StringTable.Text367());
    return;
   }

   for(int turnOverArg = 0; turnOverArg < 2; turnOverArg++)
   {
    // The caller's variant is captured and applied before the selected card's folder is resolved.
    // That way the source file comes from the variant the caller had active, and the same value is
    // restored after the copy loop.
    bool oldDeckOptionValue = IsAlternate;
    this.SetVariant(oldDeckOptionValue);

    // The create flag makes SetBasePath create the folder if it is missing. The call also
    // overwrites Caption, which GetBasePath reads on the next line.
    if(!this.SetBasePath(ActiveFileName, this.GetFace(SelectedIndex, null, false), true, true))
    {
     global::Core.Log.Error(Resources.StringTable.Text368());
     return;
    }

    // The source path is copied into a local string because the loop below calls SetBasePath for
    // other cards, and that replaces Caption.
    string stockContents = GetBasePath();

    // Pass 0 handles the Text369 file and pass 1 handles the Text370 file. The same suffix is
    // appended to each target folder below.
    if(turnOverArg == 0)
     stockContents += Resources.StringTable.Text369();
    else
     stockContents += Resources.StringTable.Text370();

    if(!global::App.Toolkit.StorageFile.FileExists(stockContents, false))
    {
     // A missing source ends the whole method. If it is missing on pass 0, pass 1 is never
     // attempted.
     if(turnOverArg == 0)
     {
      global::Core.Log.Error(Resources.StringTable.Text371() + stockContents + Resources.StringTable.Text174());
      return;
     }

     global::Core.Log.Error(Resources.StringTable.Text372() + stockContents + Resources.StringTable.Text174());
     return;
    }

    for(int decks = 0; decks < 2; decks++)
    {
     // decks 0 selects the non-alternate variant and decks 1 the alternate one, so every card
     // folder is visited under both.
     this.SetVariant(decks > 0);

     for(int index = 0; index < GetCardCount(); index++)
     {
      // Because && short-circuits, SetBasePath is never called for the selected index. That card
      // is skipped in both variants, and a target whose folder can't be set up is skipped quietly.
      if((index != SelectedIndex)
       && this.SetBasePath(ActiveFileName, this.GetFace(index, null, false), true, true))
      {
       string prefix = GetBasePath();

       if(turnOverArg == 0)
        prefix += Resources.StringTable.Text369();
       else
        prefix += Resources.StringTable.Text370();

       // Only existing targets are replaced, so a card without that file does not get a new one.
       if(global::App.Toolkit.StorageFile.FileExists(prefix, false))
       {
        global::App.Toolkit.StorageFile.CopyFile(stockContents, prefix, false);
       }
      }
     }
    }

    // Restores the variant captured at the start of the pass before the card is selected again.
    this.SetVariant(oldDeckOptionValue);

    // At this point Caption points at the last card the loop visited, and SelectCard is called
    // again with SelectedIndex.
    if(SelectedIndex >= 0)
     SelectCard(SelectedIndex);
   }
  }

  /// <summary>
  /// Returns false at once while isBusy is set, otherwise it sets the flag. It reads the source
  /// location from GetPath(false) line by line. For each non-blank line, it uses the line's value
  /// as a directory path and moves that directory under the target from GetPath(true, true),
  /// keeping its last path segment as the name. It returns true if at least one move succeeded.
  /// </summary>
  public bool ScanEntries()
  {
   if(isBusy)
    return false;

   isBusy = true;

   bool result = false;

   string constraint = this.GetPath(false, false);

   for(int i = 0; i < 1; ++i)
   {
    // A null source path, or one that is not an existing directory, skips all reading, and the
    // result stays false.
    if((constraint != null) && global::App.Toolkit.StorageFile.DirectoryExists(constraint, false))
    {
     global::App.Toolkit.LineReader reader = new global::App.Toolkit.LineReader();

     if(reader.Open(constraint, null, true))
     {
      if(reader.BeginRead())
      {
       string imgindex = null;

       do
       {
        imgindex = reader.NextLine();

        if(imgindex != null && global::App.Toolkit.StringUtil.HasText(imgindex))
        {
         // The line read is used as a key into the reader, and the value it maps to is the
         // directory that may be moved.
         string sideIndex = reader.GetValue(imgindex);

         if(sideIndex != null && global::App.Toolkit.StringUtil.HasText(sideIndex) && global::App.Toolkit.StorageFile.DirectoryExists(sideIndex, false))
         {
          // The trailing separator is trimmed before the last segment is taken, and the trimmed
          // path is also the one passed to MoveDirectory.
          sideIndex = global::App.Toolkit.PathUtil.TrimSeparator(sideIndex);

          string name = global::App.Toolkit.PathUtil.GetLastSegment(sideIndex);

          if(global::App.Toolkit.StringUtil.HasText(name))
          {
           // The target root is resolved again for each entry. If it has no text, that entry is
           // skipped without an error.
           string constraint2 = this.GetPath(true, true);

           if(global::App.Toolkit.StringUtil.HasText(constraint2))
           {
            constraint2 = global::App.Toolkit.PathUtil.TrimSeparator(constraint2) + Resources.StringTable.Text196() + name;

            if(global::App.Toolkit.StorageFile.MoveDirectory(sideIndex, constraint2))
             result = true;
           }
          }
         }
        }
       } while(imgindex != null && global::App.Toolkit.StringUtil.HasText(imgindex));

       reader.EndRead();
      }

      reader.Close();
     }
    }
   }

   return result;
  }

  /// <summary>
  /// On a phone-family device this returns null. With target set, it prefers the Host path and
  /// falls back to the game folder with a warning. Without target, ensure only triggers an error
  /// log and is passed on. The path then comes from the game folder when the device is supported
  /// and has audio, or from an environment path when it is online. Otherwise it logs an error and
  /// returns null.
  /// </summary>
  public string GetPath(bool target, bool ensure = false)
  {
   if(global::App.Toolkit.DeviceProfile.IsPhoneFamily())
   {
    global::Core.Log.Write((global::Core.Log.LogEntry)null);
    return null;
   }

   if(target)
   {
    if(ensure)
    {
     // Note that the ensure flag itself is what is passed to IsPathAvailable and CombinePath.
     if(Host.IsPathAvailable(ensure))
      return Host.CombinePath(Resources.StringTable.Text373(), ensure);

     global::Core.Log.Warn(Resources.StringTable.Text374());

     return global::Core.SystemPaths.CombineWithGameFolder(Resources.StringTable.Text373(), ensure);
    }

    if(Host.HasDefaultPath())
     return Host.CombinePath(Resources.StringTable.Text373(), false);

    global::Core.Log.Warn(Resources.StringTable.Text375());

    return global::Core.SystemPaths.CombineWithGameFolder(Resources.StringTable.Text373(), false);
   }

   if(ensure)
   {
    global::Core.Log.Error(Resources.StringTable.Text376());
   }

   if(global::App.Toolkit.DeviceProfile.IsSupported() && global::App.Toolkit.DeviceProfile.HasAudio())
   {
    return global::Core.SystemPaths.CombineWithGameFolder(Resources.StringTable.Text373(), ensure);
   }

   if(global::App.Toolkit.DeviceProfile.IsOnline())
   {
    return global::Core.SystemPaths.GetEnvironmentPath(Resources.StringTable.Text377(), false);
   }

   global::Core.Log.Error(Resources.StringTable.Text378());

   return null;
  }

  /// <summary>
  /// Resolves the base path with GetPath(info, false). If abortOnPlayableCardsExist is set, a
  /// missing directory is created, and null is returned if that fails. Any base path shorter than
  /// 12 characters is rejected. A 10-character path, for example, logs an error and returns null. A
  /// non-null name is appended after the Text196 separator. A null name returns the bare base path.
  /// </summary>
  public string ResolvePath(string constraintToHandle, bool abortOnPlayableCardsExist, bool info)
  {
   string constraint = GetPath(info, false);

   if(global::App.Toolkit.StringUtil.IsEmpty(constraint))
    return null;

   // The create step runs only when the flag is set and the directory is missing, so existing
   // directories are never touched.
   if(abortOnPlayableCardsExist && !global::App.Toolkit.StorageFile.DirectoryExists(constraint, false) && !global::App.Toolkit.StorageFile.CreateDirectory(constraint, true))
    return null;

   if(constraint.Length < 12)
   {
    global::Core.Log.Error(
     Resources.StringTable.Text379() + constraint + Resources.StringTable.Text174()
    );

    return null;
   }

   if(constraintToHandle != null)
   {
    constraint += Resources.StringTable.Text196();
    constraint += constraintToHandle;
   }

   return constraint;
  }

  /// <summary>
  /// Returns the card's Name. An index out of range returns the Text380 marker, the same one
  /// GetEntry uses. On a phone-family device it logs an error and returns Text20 instead.
  /// </summary>
  public string GetFace(int index, global::App.Toolkit.Widget overrideDeckArg = null, bool scramble = false)
  {
   if(global::App.Toolkit.DeviceProfile.IsPhoneFamily())
   {
    global::Core.Log.Error(Resources.StringTable.Text197());
    return Resources.StringTable.Text20();
   }
   if(index < 0 || index >= GetCardCount())
   {
    return Resources.StringTable.Text380();
   }

   // When a translation is requested and the card has one, the name goes through two steps. Text26
   // is replaced by Text29, and the result is prefixed with Text381 to form a phrase-alias key. A
   // missing alias gives null through ?., and null or empty text falls back to the raw Name.
   if(scramble && CardList[index].HasTranslation())
   {
    string t1 = CardList[index].Name.Replace(Resources.StringTable.Text26(), Resources.StringTable.Text29());
    string t2 = global::App.Toolkit.LanguageManager.GetPhraseAlias(Resources.StringTable.Text381() + t1)?.GetText();
    if(global::App.Toolkit.StringUtil.HasText(t2))
     return t2;
   }
   return CardList[index].Name;
  }

  /// <summary>
  /// Finds the first occurrence of prefix in text and takes everything after it. It then looks for
  /// an exact match among the entries of Stages[group], with group in 0..5. On a match it writes
  /// the entry index to symbol and returns true. On any failure symbol keeps its value. A prefix
  /// that ends exactly at the end of text fails, because the remainder would be empty.
  /// </summary>
  private bool FindSymbol(string text, string prefix, int group, ref short symbol)
  {
   if(text == null || global::App.Toolkit.StringUtil.IsEmpty(text) || prefix == null || global::App.Toolkit.StringUtil.IsEmpty(prefix) || group < 0 || group >= 6)
     return false;

   StageItemList stage = Stages[group];

   if(stage.Count <= 0)
    return false;

   int start = text.IndexOf(prefix);

   if(start < 0)
    return false;

   if((start + prefix.Length) >= text.Length)
    return false;

   string rest = text.Substring(start + prefix.Length);

   if(global::App.Toolkit.StringUtil.IsEmpty(rest))
    return false;

   // The entries are scanned in order, so if two entries hold equal text, the lower index is the
   // one returned.
   for(short entry = 0; entry < stage.Count; ++entry)
   {
    if(global::App.Toolkit.StringUtil.AreEqual(rest, stage.Entries[entry].Value))
    {
     symbol = entry;

     return true;
    }
   }

   return false;
  }

  /// <summary>
  /// Returns 0 for any group outside 0..5 instead of throwing. The GroupSize methods below are
  /// fixed-group shortcuts.
  /// </summary>
  public int CountOf(int index)
  {
   if(index < 0 || index >= 6)
    return 0;

   return Stages[index].Count;
  }
  public int GroupSize0()
  {
   return CountOf(0);
  }
  public int GroupSize1()
  {
   return CountOf(1);
  }
  public int GroupSize2()
  {
   return CountOf(2);
  }
  public int GroupSize3()
  {
   return CountOf(3);
  }
  public int GroupSize4()
  {
   return CountOf(4);
  }
  public int GroupSize5()
  {
   return CountOf(5);
  }

  /// <summary>
  /// Two range checks, one on the group and one on the entry, both return the Text380 marker.
  /// Callers such as ApplyLayout and SaveState therefore receive a string rather than null for a
  /// bad index. Each GetSlot method below reads the group matching its number.
  /// </summary>
  public string GetEntry(int index, int iterations)
  {
   if(index < 0 || index >= 6)
    return Resources.StringTable.Text380();

   StageItemList stage = Stages[index];

   if(iterations < 0 || iterations >= stage.Count)
    return Resources.StringTable.Text380();

   return stage.Entries[iterations].Value;
  }
  public string GetSlot0(int iterations, global::App.Toolkit.Widget overrideDeckArg = null)
  {
   return this.GetEntry(0, iterations);
  }
  public string GetSlot1(int iterations, global::App.Toolkit.Widget overrideDeckArg = null)
  {
   return this.GetEntry(1, iterations);
  }
  public string GetSlot2(int iterations, global::App.Toolkit.Widget overrideDeckArg = null)
  {
   return this.GetEntry(2, iterations);
  }
  public string GetSlot3(int iterations, global::App.Toolkit.Widget overrideDeckArg = null)
  {
   return this.GetEntry(3, iterations);
  }
  public string GetSlot4(int iterations, global::App.Toolkit.Widget overrideDeckArg = null)
  {
   return this.GetEntry(4, iterations);
  }
  public string GetSlot5(int iterations, global::App.Toolkit.Widget overrideDeckArg = null)
  {
   return this.GetEntry(5, iterations);
  }

  /// <summary>
  /// Resets the board to defaults. Both target dimensions take BitsPerPixel, Phase becomes -1, Tint
  /// becomes -1 in all four components, and the four front and four back images are replaced with
  /// new Anchors. CardOptions and Template are rebuilt. IsInitialized ends false, and InitSlots
  /// sets it back.
  /// </summary>
  public void ResetState2()
  {
   IsInitialized = false;
   hasSize = false;
   hasPath = false;
   TargetX = BitsPerPixel;
   TargetY = BitsPerPixel;
   StateCode = 0;
   sizeFactor = 0;
   CardOptions = new Deck(true);
   IsDirty = false;
   Phase = -1;
   IsVisible2 = false;
   Priority = 0;
   Tint = new Engine.ColourRGBA(-1f, -1f, -1f, -1f);
   Title = null;
   Label = null;
   Caption = null;
   IsEnabled = false;

   for(int i = 0; i < 4; ++i)
   {
    FrontImages[i] = new global::Core.Anchor();
   }

   for(int i = 0; i < 4; ++i)
   {
    BackImages[i] = new global::Core.Anchor();
   }

   Template = new global::Core.CardPile(Host, null, false);
  }

  /// <summary>
  /// Replaces each of the SlotCount holders with a new CardSlot, which discards every LabelText set
  /// earlier.
  /// </summary>
  public void InitSlots()
  {
   for(int i = 0; i < SlotCount; ++i)
   {
    Holders[i] = new CardSlot();
   }
   this.IsInitialized = true;
  }

  /// <summary>
  /// Stores the reference and always returns true. CheckSlot and FindSlotFile read
  /// CardOptions.Order to decide whether slot 4 is exempt.
  /// </summary>
  public bool SetState(Deck acommands)
  {
   CardOptions = acommands;

   return true;
  }

  /// <summary>
  /// Passing both values as null clears the slot and counts as success. If only one is null or
  /// empty, the slot is cleared, an error is logged and false is returned. Otherwise the label
  /// becomes command, the Text196 separator and state. It is verified with CheckSlot, which also
  /// logs, and cleared again if no image file is found.
  /// </summary>
  public bool SetSlotPair(int pile, string command, string state)
  {
   if(pile < 0 || pile >= SlotCount)
   {
    global::Core.Log.Error(Resources.StringTable.Text382() + pile.ToString());
    return false;
   }

   CardSlot p = Holders[pile];

   if((command == null) && (state == null))
   {
    p.LabelText = Resources.StringTable.Text29();

    return true;
   }

   if((state == null) || global::App.Toolkit.StringUtil.IsEmpty(state) || (command == null) || global::App.Toolkit.StringUtil.IsEmpty(command))
   {
    p.LabelText = Resources.StringTable.Text29();

    global::Core.Log.Error(Resources.StringTable.Text383() + pile.ToString());

    return false;
   }

   p.LabelText = command + Resources.StringTable.Text196() + state;

   if(!CheckSlot(pile, true))
   {
    global::Core.Log.Error(Resources.StringTable.Text384() + pile.ToString() + Resources.StringTable.Text385() + p.LabelText + Resources.StringTable.Text174());

    p.LabelText = Resources.StringTable.Text29();

    return false;
   }

   return true;
  }

  /// <summary>
  /// Works like SetSlotPair for a single path. A null or empty path clears the slot and fails. A
  /// path with no matching image file is cleared after CheckSlot logs the problem.
  /// </summary>
  public bool SetSlotPath(int pile, string path)
  {
   if(pile < 0 || pile >= SlotCount)
   {
    global::Core.Log.Error(Resources.StringTable.Text382() + pile.ToString());
    return false;
   }

   CardSlot p = Holders[pile];

   if(path == null || global::App.Toolkit.StringUtil.IsEmpty(path))
   {
    p.LabelText = Resources.StringTable.Text29();

    global::Core.Log.Error(Resources.StringTable.Text386() + pile.ToString());

    return false;
   }

   p.LabelText = path;

   if(!CheckSlot(pile, true))
   {
    global::Core.Log.Error(Resources.StringTable.Text384() + pile.ToString() + Resources.StringTable.Text385() + p.LabelText + Resources.StringTable.Text174());

    p.LabelText = Resources.StringTable.Text29();

    return false;
   }

   return true;
  }

  /// <summary>
  /// Slots 0 to 7 are cleared first, so a bad directory leaves all of them empty and returns -1.
  /// Each slot is then set to the directory plus its fixed name and checked. A failed slot is
  /// cleared and the result drops to 0, but the loop goes on, so the other slots still load. A full
  /// success returns 1.
  /// </summary>
  public sbyte LoadSuits(string directory, bool report)
  {
   sbyte result = 1;

   for(int i = 0; i <= 7; ++i)
   {
    Holders[i].LabelText = Resources.StringTable.Text29();
   }

   if(directory == null || global::App.Toolkit.StringUtil.IsEmpty(directory))
   {
    global::Core.Log.Error(Resources.StringTable.Text387());
    return -1;
   }

   if(!global::App.Toolkit.StorageFile.DirectoryExists(directory, false))
   {
    global::Core.Log.Error(Resources.StringTable.Text388() + directory + Resources.StringTable.Text174());
    return -1;
   }

   // names[i] belongs to Holders[i], so the order of this array fixes which file each slot gets.
   string[] names = new string[]
   {
    Resources.StringTable.Text389(),
    Resources.StringTable.Text390(),
    Resources.StringTable.Text115(),
    Resources.StringTable.Text116(),
    Resources.StringTable.Text117(),
    Resources.StringTable.Text391(),
    Resources.StringTable.Text392(),
    Resources.StringTable.Text393()
   };

   for(int i = 0; i <= 7; ++i)
   {
    CardSlot slot = Holders[i];

    slot.LabelText = directory + Resources.StringTable.Text196() + names[i];

    if(!CheckSlot(i, report))
    {
     result = 0;
     slot.LabelText = Resources.StringTable.Text29();
    }
   }

   return result;
  }

  /// <summary>
  /// Fills slots 8 to LastExtraSlot from the three fixed names, using names[i - 8], so
  /// LastExtraSlot can be at most 10. All of these slots are cleared first. The first slot that
  /// fails stops the load and returns false, which leaves every later slot empty.
  /// </summary>
  public bool LoadRanks(string directory)
  {
   for(int i = 8; i <= LastExtraSlot; ++i)
   {
    Holders[i].LabelText = Resources.StringTable.Text29();
   }

   if(directory == null || global::App.Toolkit.StringUtil.IsEmpty(directory))
   {
    global::Core.Log.Error(Resources.StringTable.Text387());
    return false;
   }

   if(!global::App.Toolkit.StorageFile.DirectoryExists(directory, false))
   {
    global::Core.Log.Error(Resources.StringTable.Text388() + directory + Resources.StringTable.Text174());
    return false;
   }

   string[] names = new string[]
   {
    Resources.StringTable.Text394(),
    Resources.StringTable.Text395(),
    Resources.StringTable.Text396()
   };

   for(int i = 8; i <= LastExtraSlot; ++i)
   {
    CardSlot slot = Holders[i];

    slot.LabelText = directory + Resources.StringTable.Text196() + names[i - 8];

    if(!CheckSlot(i, true))
    {
     // CheckSlot has already logged with report set to true. For slot 9 that is the only message,
     // while the other slots also get this second one.
     if(i != 9)
     {
      global::Core.Log.Error(Resources.StringTable.Text384() + i.ToString() + Resources.StringTable.Text385() + slot.LabelText + Resources.StringTable.Text174());
     }

     slot.LabelText = Resources.StringTable.Text29();

     return false;
    }
   }

   return true;
  }

  /// <summary>
  /// Assumes pile is a valid index, since there is no range check here, unlike FindSlotFile. For
  /// slot 4 with CardOptions.Order 0 it returns true without looking at any file. Otherwise
  /// LabelText is used as a path with no extension, and each of the 15 extensions is tried in
  /// order. The first file that exists counts as success.
  /// </summary>
  public bool CheckSlot(int pile, bool report)
  {
   CardSlot slot = Holders[pile];

   if(pile == 4 && CardOptions.Order == 0)
    return true;

   if(global::App.Toolkit.StringUtil.IsEmpty(slot.LabelText))
   {
    if(report)
     global::Core.Log.Error(Resources.StringTable.Text384() + pile.ToString() + Resources.StringTable.Text397());

    return false;
   }

   string[] extensions = new string[]
   {
    Resources.StringTable.Text190(),
    Resources.StringTable.Text189(),
    Resources.StringTable.Text188(),
    Resources.StringTable.Text398(),
    Resources.StringTable.Text399(),
    Resources.StringTable.Text400(),
    Resources.StringTable.Text401(),
    Resources.StringTable.Text402(),
    Resources.StringTable.Text403(),
    Resources.StringTable.Text404(),
    Resources.StringTable.Text405(),
    Resources.StringTable.Text406(),
    Resources.StringTable.Text407(),
    Resources.StringTable.Text408(),
    Resources.StringTable.Text409()
   };

   foreach(string extension in extensions)
   {
    if(global::App.Toolkit.StorageFile.FileExists(slot.LabelText + extension, false))
     return true;
   }

   if(report)
    global::Core.Log.Error(Resources.StringTable.Text410() + pile.ToString() + Resources.StringTable.Text411() + slot.LabelText + Resources.StringTable.Text174());

   return false;
  }

  /// <summary>
  /// Uses the same probe as CheckSlot but returns the full path of the first file found, or null.
  /// It checks the range of pile first. For the slot-4 exemption it returns null, whereas CheckSlot
  /// reports that same case as true.
  /// </summary>
  public string FindSlotFile(int pile, bool report)
  {
   if(pile < 0 || pile >= SlotCount)
   {
    global::Core.Log.Error(Resources.StringTable.Text382() + pile.ToString());
    return null;
   }

   CardSlot slot = Holders[pile];

   if(pile == 4 && CardOptions.Order == 0)
    return null;

   if(global::App.Toolkit.StringUtil.IsEmpty(slot.LabelText))
   {
    if(report)
     global::Core.Log.Error(Resources.StringTable.Text384() + pile.ToString() + Resources.StringTable.Text397());

    return null;
   }

   string[] extensions = new string[]
   {
    Resources.StringTable.Text190(),
    Resources.StringTable.Text189(),
    Resources.StringTable.Text188(),
    Resources.StringTable.Text398(),
    Resources.StringTable.Text399(),
    Resources.StringTable.Text400(),
    Resources.StringTable.Text401(),
    Resources.StringTable.Text402(),
    Resources.StringTable.Text403(),
    Resources.StringTable.Text404(),
    Resources.StringTable.Text405(),
    Resources.StringTable.Text406(),
    Resources.StringTable.Text407(),
    Resources.StringTable.Text408(),
    Resources.StringTable.Text409()
   };

   foreach(string extension in extensions)
   {
    if(global::App.Toolkit.StorageFile.FileExists(slot.LabelText + extension, false))
     return slot.LabelText + extension;
   }

   if(report)
    global::Core.Log.Error(Resources.StringTable.Text410() + pile.ToString() + Resources.StringTable.Text411() + slot.LabelText + Resources.StringTable.Text174());

   return null;
  }

  /// <summary>
  /// Accepts only powers of two from 32 to 1024. For example, 256 &amp; 255 is 0, so 256 passes,
  /// while 96 &amp; 95 is 64, so 96 fails. hasSize is cleared first, so a rejected call also
  /// cancels an earlier valid size. NeedsRebuild later reads StateCode as a scale: 1 means half
  /// size and 2 means quarter size.
  /// </summary>
  public bool SetBoardSize(int size, sbyte code, int factor)
  {
   hasSize = false;

   if(size >= 32 && size <= 1024 && (size & (size - 1)) == 0)
   {
    TargetX = size;
    TargetY = size;
    StateCode = code;
    sizeFactor = factor;
    hasSize = true;

    return true;
   }

   global::Core.Log.Error(Resources.StringTable.Text412() + size.ToString() + Resources.StringTable.Text28());

   return false;
  }

  /// <summary>
  /// hasPath is cleared first and set only when the folder exists or was created. Caption is
  /// assigned before the directory checks, and IsEnabled is assigned before either of them. Both
  /// therefore keep their new values even when the call fails. An empty root uses the Text413
  /// prefix instead of root plus a separator.
  /// </summary>
  public bool SetBasePath(string root, string name, bool create, bool enable)
  {
   hasPath = false;

   if(root == null || name == null || name.Length < 1)
   {
    global::Core.Log.Error(Resources.StringTable.Text387());
    return false;
   }

   IsEnabled = enable;

   if(global::App.Toolkit.StringUtil.HasText(root))
    Caption = root + Resources.StringTable.Text196() + name;
   else
    Caption = Resources.StringTable.Text413() + name;

   if(!global::App.Toolkit.StorageFile.DirectoryExists(Caption, false))
   {
    if(!create)
    {
     global::Core.Log.Error(Resources.StringTable.Text388() + Caption + Resources.StringTable.Text174());
     return false;
    }

    if(!global::App.Toolkit.StorageFile.CreateDirectory(Caption, true))
    {
     global::Core.Log.Error(Resources.StringTable.Text414() + Caption + Resources.StringTable.Text174());
     return false;
    }
   }

   hasPath = true;

   return true;
  }

  public string GetBasePath()
  {
   return Caption;
  }

  public void SetDealOptions(bool visible, int priority)
  {
   IsVisible2 = visible;
   Priority = priority;
  }

  public void MarkDirty()
  {
   IsDirty = true;
  }

  /// <summary>
  /// Returns true if the images must be built again. That is the case if MarkDirty was called, if
  /// an expected file is missing, or if the sample image has the wrong size.
  /// </summary>
  public bool NeedsRebuild()
  {
   if(IsDirty)
    return true;

   string constraint = null;

   if(IsVisible2)
   {
    constraint = Caption + Resources.StringTable.Text196() + Title2;

    if(!global::App.Toolkit.StorageFile.FileExists(constraint, false))
     return true;
   }

   // Ranks 1 to 13 are tested for existence here, as ValidateAll builds them. After the loop,
   // constraint holds the last path built (suit 3, rank 13), and that one image stands in for the
   // size check of the whole set.
   for(int s = 0; s < 4; ++s)
   {
    for(int r = 1; r <= 13; ++r)
    {
     constraint = Caption + Resources.StringTable.Text196() + this.GetFaceName((Suit)s, (Rank)r) + Resources.StringTable.Text189();

     if(!global::App.Toolkit.StorageFile.FileExists(constraint, false))
      return true;
    }
   }

   // Once loaded, the anchor is released on every return path below.
   global::Core.Anchor generatedSolution = new global::Core.Anchor();

   if(!generatedSolution.Load(constraint, true))
    return true;

   // The expected size is the target divided by the StateCode scale. For example, with TargetX
   // 512, StateCode 2 expects a width of 128, StateCode 1 expects 256, and any other code expects
   // 512.
   if(StateCode == 2)
   {
    if(generatedSolution.Width != TargetX / 4 || generatedSolution.Height != TargetY / 4)
    {
     generatedSolution.Release();
     return true;
    }
   }
   else if(StateCode == 1)
   {
    if(generatedSolution.Width != TargetX / 2 || generatedSolution.Height != TargetY / 2)
    {
     generatedSolution.Release();
     return true;
    }
   }
   else
   {
    if(generatedSolution.Width != TargetX || generatedSolution.Height != TargetY)
    {
     generatedSolution.Release();
     return true;
    }
   }

   generatedSolution.Release();
   return false;
  }

  /// <summary>
  /// Returns -1 when BuildLayout fails, 0 on phone-family devices or when any check fails, and 1
  /// only when every check passes. IsDirty is cleared only on a full run, so a failed layout or
  /// a phone device leaves a pending MarkDirty in place.
  /// </summary>
  public sbyte ValidateAll()
  {
   sbyte nam = 1;

   // A failed layout still calls FinishValidation, while the phone-family return below does not.
   if(BuildLayout() < 0)
   {
    FinishValidation();
    return -1;
   }

   if(global::App.Toolkit.DeviceProfile.IsPhoneFamily())
   {
    global::Core.Log.Error(Resources.StringTable.Text415());
    return 0;
   }

   // A failing card sets the result to 0, but the loops keep going, so every card is checked and
   // not only the first bad one.
   for(int i = 0; i < 4; ++i)
   {
    for(int j = 1; j <= 13; ++j)
    {
     if(!this.CheckCard(i, j))
      nam = 0;
    }
   }
   // Beyond the 52 suit and rank cards, the pairs (0, 0) and (0, -1) are checked as well.
   if(!this.CheckCard(0, 0))
    nam = 0;
   if(!this.CheckCard(0, -1))
    nam = 0;

   // The deal check runs only when IsVisible2 is set, which is the same condition NeedsRebuild
   // uses for its Title2 file.
   if(IsVisible2 && !CheckDeal())
    nam = 0;

   FinishValidation();

   IsDirty = false;
   return nam;
  }
 }
}
