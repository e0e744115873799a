/*
 * Assigns each card group on the board to a place determined by its UserData1 range, in one of two
 * modes chosen by the device profile. Phone-family devices give a group one of eight CardSpaceType
 * fields; otherwise the group's x is set to one of eight spare CardPile objects. Refresh registers
 * ApplyAction with the Dealer and RefreshPlayableMoves with the Cards object, then calls
 * LayoutBoard, which registers PlaceGroup. Relayout, ApplyRanks and SetSpaceRule set those fields
 * or piles from rank rules in the current game's Bkd settings, and on phones they re-place groups
 * at once. The constructor must run first, and _curTableauCount carries the last applied count
 * between Relayout calls.
 */
using System.Linq;
using App.Sessions;
using App.Toolkit;
using Core;
using CardsCore;
using CardPile = Core.CardPile;

namespace App.Screens2
{
  /// <summary>
  /// Layout cards on the board!
  /// </summary>
  public class BoardLayout
  {
    /// <summary>
    /// Every other collaborator is fetched from this controller in the constructor, so it is set
    /// before any of them.
    /// </summary>
    private GameController _trc;
    private App.Screens.GameScreen _baseGame;
    private Dealer _boardTexturesClass;
    /// <summary>
    /// The CurrentGame of this core supplies the group lists (Bkf, BkH, BkG, Bkg, BkF, BkE, Bke)
    /// and the Bkd rank settings read throughout.
    /// </summary>
    private Solitaire.Core.GameCore _sgenclass;
    private CardsCore.Cards _cards;

    /// <summary>
    /// -1 means no count applied yet; Relayout swaps a negative argument for this value, so the
    /// first Relayout(-1) passes -1 on.
    /// </summary>
    private short _curTableauCount = -1;
    /// <summary>
    /// In non-phone mode the piles serve these UserData1 ranges: _tmp1 foundations (10 up, or 10 to
    /// 13 when split), _tmp2 100 up, _tmp3 foundations 14 up when split, _tmp4 300 up, _tmp5 400
    /// and the deck space, _tmp6 200 up, _tmp7 500, _tmp8 600 up.
    /// </summary>
    private CardPile _tmp1;
    private CardPile _tmp2;
    private CardPile _tmp3;
    private CardPile _tmp4;
    private CardPile _tmp5;
    private CardPile _tmp6;
    private CardPile _tmp7;
    private CardPile _tmp8;
    /// <summary>
    /// Temporary playing space used to place layout cards in particular locations.
    /// </summary>
    public CardPile wastePile;

    /// <summary>
    /// The tint of the layout's own card pictures: the waste pile and the eight space pictures.
    /// </summary>
    public CardsCore.Cards.PileTint CardColour
    {
      // A new PileTint is built on each read, from the waste pile followed by _tmp1 to _tmp8 in
      // that order.
      get { return new CardsCore.Cards.PileTint(new[] { wastePile, _tmp1, _tmp2, _tmp3, _tmp4, _tmp5, _tmp6, _tmp7, _tmp8 }); }
    }

    /// <summary>
    /// The card spaces tmp space types.
    /// </summary>
    private CardsCore.Cards.CardSpaceType 
      cardSpacesTmpSpaceType = CardsCore.Cards.CardSpaceType.None, 
      cardSpacesTmp2SpaceType = CardsCore.Cards.CardSpaceType.None, 
      cardSpacesTmp3SpaceType = CardsCore.Cards.CardSpaceType.None, 
      cardSpacesTmp4SpaceType = CardsCore.Cards.CardSpaceType.None, 
      cardSpacesTmp5SpaceType = CardsCore.Cards.CardSpaceType.None, 
      cardSpacesTmp6SpaceType = CardsCore.Cards.CardSpaceType.None, 
      cardSpacesTmp7SpaceType = CardsCore.Cards.CardSpaceType.None, 
      cardSpacesTmp8SpaceType = CardsCore.Cards.CardSpaceType.None;
    /// <summary>
    /// Initializes a new instance of the <see cref="BoardLayout"/> class.
    /// </summary>
    /// <param name="trc">The game controller.</param>
    internal BoardLayout(GameController trc)
    {
      // Each collaborator is fetched from trc, and the result is passed to Log.B as a non-null
      // test before the next fetch.
      _trc = trc;
      global::Core.Log.B(_trc != null, Resources.StringTable.aec());

      _baseGame = trc.GetHost();
      global::Core.Log.B(_baseGame != null, Resources.StringTable.La());

      _sgenclass = trc.GetGameCore();
      global::Core.Log.B(_sgenclass != null, Resources.StringTable.aeD());

      _cards = trc.GetCards();
      global::Core.Log.B(_cards != null, Resources.StringTable.aed());

      _boardTexturesClass = trc.GetDealer();
      global::Core.Log.B(_boardTexturesClass != null, Resources.StringTable.alg());

      // These seed values are overwritten on each LayoutBoard call, which fills adi and adJ
      // through out parameters.
      _sgenclass.adi = 60;
      _sgenclass.adJ = 60;

      _curTableauCount = -1;

      // All eight phone-mode space types start as None; PlaceGroupOptionally copies them onto
      // groups as they stand.
      cardSpacesTmpSpaceType = CardsCore.Cards.CardSpaceType.None;
      cardSpacesTmp2SpaceType = CardsCore.Cards.CardSpaceType.None;
      cardSpacesTmp3SpaceType = CardsCore.Cards.CardSpaceType.None;
      cardSpacesTmp4SpaceType = CardsCore.Cards.CardSpaceType.None;
      cardSpacesTmp5SpaceType = CardsCore.Cards.CardSpaceType.None;
      cardSpacesTmp6SpaceType = CardsCore.Cards.CardSpaceType.None;
      cardSpacesTmp7SpaceType = CardsCore.Cards.CardSpaceType.None;
      cardSpacesTmp8SpaceType = CardsCore.Cards.CardSpaceType.None;

      // The eight spare piles and the waste pile are built the same way and are only emptied
      // later, never replaced.
      _tmp1 = new CardPile(_baseGame, null, false);
      _tmp2 = new CardPile(_baseGame, null, false);
      _tmp3 = new CardPile(_baseGame, null, false);
      _tmp4 = new CardPile(_baseGame, null, false);
      _tmp5 = new CardPile(_baseGame, null, false);
      _tmp6 = new CardPile(_baseGame, null, false);
      _tmp7 = new CardPile(_baseGame, null, false);
      _tmp8 = new CardPile(_baseGame, null, false);

      wastePile = new CardPile(_baseGame, null, false);
    }

    /// <summary>
    /// Refreshes the board layout and registers the layout handlers.
    /// </summary>
    /// <param name="Layout">Layout.</param>
    public void Refresh(global::Core.DeviceProfile.Layout Layout = global::Core.DeviceProfile.Layout.Unset)
    {
      // Without a controller, a current game, or with its Ko flag false, nothing is registered or
      // laid out.
      if (_trc == null || _trc.GetCurrentGame(false) == null || !_trc.GetCurrentGame(false).Ko)
      {
        global::Core.Log.h(null);
        return;
      }

      // ApplyAction becomes the Dealer's space-refresh handler, so layout ids from the Dealer come
      // back through it.
      _boardTexturesClass.A(new Dealer.SpaceRefreshHandler(ApplyAction), Layout);

      _cards.A(new CardsCore.Cards.CardMoveHandler(RefreshPlayableMoves));

      // Phone-family devices pass 2 to _cards.B, every other profile passes 2.5.
      if (App.Toolkit.DeviceProfile.IsPhoneFamily())
        _cards.B(2f);
      else
        _cards.B(2.5f);

      // Layout runs after both handlers are registered, starting from offset 0,0 with the caller's
      // Layout.
      LayoutBoard(0f, 0f, Layout);

      // The null-conditional skips the quality call when the controller has no persistence object.
      _trc.GetPersistence()?.A(_trc.GetOptions().il.iy.BoardTexQuality);
    }

    /// <summary>
    /// Arranges the board dimensions and registers the card spaces.
    /// </summary>
    /// <param name="x">The x value.</param>
    /// <param name="y">The y value.</param>
    /// <param name="Layout">Layout.</param>
    public void LayoutBoard(float x, float y,
      global::Core.DeviceProfile.Layout Layout = global::Core.DeviceProfile.Layout.Unset)
    {
      // The Dealer receives the offset and layout before any piles are registered.
      _boardTexturesClass.A(x, y, Layout);

      // Only default mode registers the eight spare piles; phone mode places groups through space
      // types instead, while the waste pile below is registered in both modes.
      if (App.Toolkit.DeviceProfile.IsDefaultMode())
      {
        _cards.A(_tmp1, false, true);
        _cards.A(_tmp2, false, true);
        _cards.A(_tmp3, false, true);
        _cards.A(_tmp4, false, true);
        _cards.A(_tmp5, false, true);
        _cards.A(_tmp6, false, true);
        _cards.A(_tmp7, false, true);
        _cards.A(_tmp8, false, true);
      }
      _cards.A(wastePile, false, false);

      // The options call fills adi, adJ and adj through out parameters, always with Layout.Unset
      // regardless of the Layout argument.
      _trc.GetOptions().A(_trc.GetPersistence(), _trc.GetInfoBar(), out
          _sgenclass.adi, out _sgenclass.adJ, out _sgenclass.adj, global::Core.DeviceProfile.Layout.Unset, null, null);

      // The two halves are derived after the out call so they follow the new values; for example
      // adi of 60 gives adK of 30.
      _sgenclass.adK = _sgenclass.adi * 0.5f;
      _sgenclass.adk = _sgenclass.adJ * 0.5f;

      // The value passed is adj minus the Dealer's ha.
      _cards.A(true, _sgenclass.adj - _boardTexturesClass.ha);

      // PlaceGroup is registered again on every LayoutBoard call, including those made from
      // ApplyAction and SetZoom.
      _cards.A(new CardsCore.Cards.CardLayoutHandler(PlaceGroup));
    }

    /// <summary>
    /// Returns true if four columns are locked for the current game.
    /// </summary>
    /// <returns><c>true</c>, if the columns are locked, <c>false</c> otherwise.</returns>
    public bool HasLockedColumns()
    {
      // All three conditions must hold: a deck manager exists, its Hv.LockFourCols flag is set and
      // the core's current slot is valid.
      if (_trc.GetDeckManager() != null && _trc.GetDeckManager().Hv.LockFourCols && _sgenclass.IsCurrentSlotValid())
        return true;

      return false;
    }

    /// <summary>
    /// Translates a layout id into a function
    /// </summary>
    /// <returns>true, if layout was set, false otherwise.</returns>
    /// <param name="id">Identifier.</param>
    public bool ApplyAction(int id)
    {
      // Every id, known or not, first re-runs LayoutBoard at offset 0,0 with Layout.Unset.
      LayoutBoard(0f, 0f);

      if (id == 0)
      {
        // Id 0 calls persistence a only in default mode, then G in every mode; a missing
        // persistence object skips both.
        if (App.Toolkit.DeviceProfile.IsDefaultMode())
          _trc.GetPersistence()?.a();

        _trc.GetPersistence()?.G();

        return true;
      }
      if (id == 1)
      {
        // Id 1's result is whatever the Dealer's a call returns for the deck manager.
        if (!_boardTexturesClass.a(_trc.GetDeckManager()))
          return false;

        return true;
      }
      if (id == 2)
      {
        // Id 2 calls e on the waste pile, loads it from Dealer.hS with aXY on phones or Dealer.hr
        // with aXZ elsewhere, and registers it only if the load succeeded.
        wastePile.e();

        if (App.Toolkit.DeviceProfile.IsPhoneFamily())
        {
          if (!wastePile.A(Dealer.hS, true, CardPile.LoadMode.aXY))
            return false;
        }
        else if (!wastePile.A(Dealer.hr, true, CardPile.LoadMode.aXZ))
          return false;

        _cards.A(wastePile, false, false);
        return true;
      }
      // For id 3 the device mode picks the branch; ids 4 to 8 and 69 act only in default mode.
      if (id == 3 && App.Toolkit.DeviceProfile.IsPhoneFamily())
      {
        if (!_cards.ab())
        {
          global::Core.Log.e(Resources.StringTable.amu());
          return false;
        }

        // After all eight are set to Blank, Relayout overwrites the 10, 200 and 300 types, so the
        // 11, 100, 400, 500 and 600 types stay Blank.
        cardSpacesTmpSpaceType = CardsCore.Cards.CardSpaceType.Blank;
        cardSpacesTmp2SpaceType = CardsCore.Cards.CardSpaceType.Blank;
        cardSpacesTmp3SpaceType = CardsCore.Cards.CardSpaceType.Blank;
        cardSpacesTmp4SpaceType = CardsCore.Cards.CardSpaceType.Blank;
        cardSpacesTmp5SpaceType = CardsCore.Cards.CardSpaceType.Blank;
        cardSpacesTmp6SpaceType = CardsCore.Cards.CardSpaceType.Blank;
        cardSpacesTmp7SpaceType = CardsCore.Cards.CardSpaceType.Blank;
        cardSpacesTmp8SpaceType = CardsCore.Cards.CardSpaceType.Blank;

        Relayout((short)(-1));
        return true;
      }
      if (id == 3 && App.Toolkit.DeviceProfile.IsDefaultMode())
      {
        // Id 3 works on _tmp2, the 100-range pile; a failed call logs and returns false without
        // Relayout.
        if (!_cards.A((int)(-1), _tmp2))
        {
          global::Core.Log.e(Resources.StringTable.amV());
          return false;
        }
        Relayout((short)(-1));
        return true;
      }
      if (id == 4 && App.Toolkit.DeviceProfile.IsDefaultMode())
      {
        // Id 4 covers both foundation piles, and stops at the first failure, so _tmp3 is untouched
        // if _tmp1 fails.
        if (!_cards.A((int)(-1), _tmp1))
        {
          global::Core.Log.e(Resources.StringTable.amv());
          return false;
        }
        if (!_cards.A((int)(-1), _tmp3))
        {
          global::Core.Log.e(Resources.StringTable.amW());
          return false;
        }
        Relayout((short)(-1));
        return true;
      }
      if (id == 5 && App.Toolkit.DeviceProfile.IsDefaultMode())
      {
        // Ids 5 to 8 and 69 map to _tmp6, _tmp4, _tmp5, _tmp7 and _tmp8: the 200, 300, 400, 500
        // and 600 piles.
        if (!_cards.A((int)(-1), _tmp6))
        {
          global::Core.Log.e(Resources.StringTable.amw());
          return false;
        }
        Relayout((short)(-1));
        return true;
      }
      if (id == 6 && App.Toolkit.DeviceProfile.IsDefaultMode())
      {
        if (!_cards.A((int)(-1), _tmp4))
        {
          global::Core.Log.e(Resources.StringTable.amX());
          return false;
        }
        Relayout((short)(-1));
        return true;
      }
      if (id == 7 && App.Toolkit.DeviceProfile.IsDefaultMode())
      {
        if (!_cards.A((int)(-1), _tmp5))
        {
          global::Core.Log.e(Resources.StringTable.amx());
          return false;
        }
        Relayout((short)(-1));
        return true;
      }
      if (id == 8 && App.Toolkit.DeviceProfile.IsDefaultMode())
      {
        if (!_cards.A((int)(-1), _tmp7))
        {
          global::Core.Log.e(Resources.StringTable.amY());
          return false;
        }

        Relayout((short)(-1));
        return true;
      }
      if (id == 69 && App.Toolkit.DeviceProfile.IsDefaultMode())
      {
        if (!_cards.A((int)(-1), _tmp8))
        {
          global::Core.Log.e(Resources.StringTable.amy());
          return false;
        }

        Relayout((short)(-1));
        return true;
      }
      // Unknown ids, and ids whose device mode does not match, report success after only the
      // LayoutBoard call.
      return true;
    }

    /// <summary>
    /// Translates a card group into a card space position type.
    /// </summary>
    /// <param name="cg">card group.</param>
    public void PlaceGroup(CardsCore.CardGroup cg)
    {
      PlaceGroupOptionally(cg, false);
    }

    /// <summary>
    /// SetZoom, and the wrappers below, only forward: A(short) to Relayout, A(sbyte) to
    /// SetDeckSpaceType, and A, AddGroup and RefreshGroup all to PlaceGroupOptionally.
    /// </summary>
    public void SetZoom(float x, float y, global::Core.DeviceProfile.Layout Layout) { LayoutBoard(x, y, Layout); }

    public void AddGroup(CardsCore.CardGroup cg, bool badds) { PlaceGroupOptionally(cg, badds); }

    public void RefreshGroup(CardsCore.CardGroup cg, bool badds) { PlaceGroupOptionally(cg, badds); }

    public void A(CardsCore.CardGroup cg, bool badds) { PlaceGroupOptionally(cg, badds); }

    public void A(short Frm) { Relayout(Frm); }

    public void A(sbyte Typ) { SetDeckSpaceType(Typ); }

    public void SetSpacing(short SpcRank, short Typ) { SetSpaceRule(SpcRank, Typ); }

    public void SetSpacing(CardsCore.Cards.Rank SpcRank, short Typ) { SetSpaceRuleFromRank(SpcRank, Typ); }

    public void SetDeckSpace(sbyte Typ) { SetDeckSpaceType(Typ); }

    /// <summary>
    /// Translates a card group into a position type.
    /// </summary>
    /// <param name="cg">card group.</param>
    /// <param name="badds">if set to <c>true</c> the group is added to the cards first.</param>
    public void PlaceGroupOptionally(CardsCore.CardGroup cg, bool badds = false)
    {
      // A null group is ignored, so the loops in SetSpaceRule may pass groups without checking
      // them.
      if (cg == null)
        return;

      // When badds is true, cg.B is called with the cards object before the group is placed.
      if (badds)
        cg.B(_cards);

      // Ranges are tested in order 200, 300, 10, 100, 400, 500, 600; each range starts at its base
      // and spans the matching list's count, e.g. with 8 tableau groups ids 200 to 207 match.
      if (App.Toolkit.DeviceProfile.IsPhoneFamily())
      {
        if (cg.w.UserData1 >= 200 && cg.w.UserData1 < 200 + _sgenclass.CurrentGame.BkG.A())
          cg.w.CardSpaceType = cardSpacesTmp3SpaceType;
        else if (cg.w.UserData1 >= 300 && cg.w.UserData1 < 300 + _sgenclass.CurrentGame.Bkg.A())
          cg.w.CardSpaceType = cardSpacesTmp5SpaceType;
        else if (cg.w.UserData1 >= 10 && cg.w.UserData1 < 10 + _sgenclass.CurrentGame.Bkf.A()) // found
        {
          // With FoundationShowSpaces of 2 the foundations split at id 14: with 8 foundations, ids
          // 10 to 13 take the first type and 14 to 17 the second.
          if (_sgenclass.CurrentGame.Bkd.FoundationShowSpaces == 2)
          {
            if (cg.w.UserData1 < 10 + 4)
              cg.w.CardSpaceType = cardSpacesTmp2SpaceType;
            else
              cg.w.CardSpaceType = cardSpacesTmp6SpaceType;
          }
          else
            cg.w.CardSpaceType = cardSpacesTmp2SpaceType;
        }
        else if (cg.w.UserData1 >= 100 && cg.w.UserData1 < 100 + _sgenclass.CurrentGame.BkH.A())
          cg.w.CardSpaceType = cardSpacesTmpSpaceType;
        else if (cg.w.UserData1 == 400)
          cg.w.CardSpaceType = cardSpacesTmp8SpaceType;
        else if (cg.w.UserData1 == 500)
          cg.w.CardSpaceType = cardSpacesTmp4SpaceType;
        else if (cg.w.UserData1 >= 600 && cg.w.UserData1 < 600 + _sgenclass.GetReserveGroupCount(null))
          cg.w.CardSpaceType = cardSpacesTmp7SpaceType;
        else if (cg.w.UserData1 != 801 && cg.R() > 0 && !StringUtil.A(cg.G(), Resources.StringTable.afn()))
        {
          // Unmatched groups other than 801 with R() above zero are logged, through Log.e when f()
          // is positive and Log.d otherwise; the name test against G() excludes one group name.
          if (cg.f() > 0)
            global::Core.Log.e(Resources.StringTable.amZ() + cg.w.UserData1 + Resources.StringTable.Text27() + cg.G() + Resources.StringTable.Text28());
          else
            global::Core.Log.d(Resources.StringTable.amz() + cg.w.UserData1 + Resources.StringTable.Text27() + cg.G() +
                Resources.StringTable.Text28());
        }
      }
      else
      {
        // Non-phone mode uses the same ranges but sets the group's pile instead of a space type.
        if (cg.w.UserData1 >= 200 && cg.w.UserData1 < 200 + _sgenclass.CurrentGame.BkG.A())
          cg.x = _tmp6;
        else if (cg.w.UserData1 >= 300 && cg.w.UserData1 < 300 + _sgenclass.CurrentGame.Bkg.A())
          cg.x = _tmp4;
        else if (cg.w.UserData1 >= 10 && cg.w.UserData1 < 10 + _sgenclass.CurrentGame.Bkf.A()) // found
        {
          // The split at id 14 matches the phone branch: ids 10 to 13 go to _tmp1, higher ids to
          // _tmp3.
          if (_sgenclass.CurrentGame.Bkd.FoundationShowSpaces == 2)
          {
            if (cg.w.UserData1 < 10 + 4)
              cg.x = _tmp1;
            else
              cg.x = _tmp3;
          }
          else
            cg.x = _tmp1;
        }
        else if (cg.w.UserData1 >= 100 && cg.w.UserData1 < 100 + _sgenclass.CurrentGame.BkH.A())
          cg.x = _tmp2;
        else if (cg.w.UserData1 == 400)
          cg.x = _tmp5;
        else if (cg.w.UserData1 == 500)
          cg.x = _tmp7;
        else if (cg.w.UserData1 >= 600 && cg.w.UserData1 < 600 + _sgenclass.GetReserveGroupCount(null))
          cg.x = _tmp8;
        else if (cg.w.UserData1 >= 600 && cg.w.UserData1 < 600 + 28)
          cg.x = _tmp8;
        else if (cg.w.UserData1 != 801 && cg.R() > 0)
          global::Core.Log.C(Resources.StringTable.aNA() + cg.w.UserData1);
      }
    }

    /// <summary>
    /// Applies the space ranks for a tableau count; a negative count reuses the current one.
    /// </summary>
    /// <param name="Frm">Frm.</param>
    public void Relayout(short Frm)
    {
      // A negative count reuses the last one; with none applied yet, -1 stays -1.
      if (Frm < 0.0f)
        Frm = _curTableauCount;

      // The count first sets the rule for the first foundation group (type 10), then ApplyRanks
      // sets the tableau and fan rules.
      SetSpaceRule(Frm, 10);
      ApplyRanks(Frm);

      // The count is stored last, so a later Relayout(-1) repeats exactly this layout.
      _curTableauCount = Frm;
    }

    /// <summary>
    /// Both fans and tableaus use this function to handle their differing positioning.
    /// </summary>
    /// <param name="TabSpcRnk"></param>
    public void ApplyRanks(short TabSpcRnk)
    {
      // tableau
      if (_sgenclass.CurrentGame.Bkd.TableauSpaceRank != 0)
      {
        // A non-zero TableauSpaceRank overrides the count; zero clears the rule by passing rank 0.
        short newTabSpcRnk = _sgenclass.CurrentGame.Bkd.TableauSpaceRank;
        if (newTabSpcRnk == -1) // derive from current
          newTabSpcRnk = (short)(TabSpcRnk - 1);
        // Deriving gives count minus one, so a count of 5 yields 4, while a count of 1 yields 0,
        // which becomes 13; a count of -1 yields -2, which is passed on as it is.
        if (newTabSpcRnk == 0) // special case
          newTabSpcRnk = 13;
        SetSpaceRule(newTabSpcRnk, 200);
      }
      else
        SetSpaceRule((short)0, 200);

      // fan
      if (_sgenclass.CurrentGame.Bkd.FanSpaceRank != 0)
      {
        // The fan rule follows the same steps as the tableau rule but writes type 300.
        short newFanSpcRnk = (short)_sgenclass.CurrentGame.Bkd.FanSpaceRank;
        if (newFanSpcRnk == -1) // derive from current
          newFanSpcRnk = (short)(TabSpcRnk - 1);
        if (newFanSpcRnk == 0) // special case
          newFanSpcRnk = 13;
        SetSpaceRule(newFanSpcRnk, 300);
      }
      else
        SetSpaceRule((short)0, 300);
    }

    /// <summary>
    /// Set the put spaces.
    /// </summary>
    /// <param name="SpcRank">Space rank.</param>
    /// <param name="Typ">Typ.</param>
    public void SetSpaceRule(short SpcRank, short Typ)
    {
      // Phone mode stores a space type and re-places groups; other modes pass a rank to the cards
      // object for the matching pile.
      if (App.Toolkit.DeviceProfile.IsPhoneFamily())
      {
        // Ranks below 1 give Blank; from 1 up, the value Dealer.A returns for the rank is cast to
        // a space type.
        CardsCore.Cards.CardSpaceType cardSpcTyp = CardsCore.Cards.CardSpaceType.Blank;
        if (SpcRank >= 1)
          cardSpcTyp = (CardsCore.Cards.CardSpaceType)Dealer.A((CardsCore.Cards.Rank)SpcRank);

        // Typ is the UserData1 base of a group range, with 11 for the second foundation half, and
        // selects the same field PlaceGroupOptionally reads for that range.
        if (Typ == 10)
          cardSpacesTmp2SpaceType = cardSpcTyp;
        else if (Typ == 11)
          cardSpacesTmp6SpaceType = cardSpcTyp;
        else if (Typ == 100)
          cardSpacesTmpSpaceType = cardSpcTyp;
        else if (Typ == 200)
          cardSpacesTmp3SpaceType = cardSpcTyp;
        else if (Typ == 300)
          cardSpacesTmp5SpaceType = cardSpcTyp;
        else if (Typ == 600)
          cardSpacesTmp7SpaceType = cardSpcTyp;
        else if (Typ == 400)
          cardSpacesTmp8SpaceType = cardSpcTyp;
        else if (Typ == 500)
          cardSpacesTmp4SpaceType = cardSpcTyp;

        // The matching groups are re-placed so the new space type reaches them at once instead of
        // at their next placement.
        if (Typ == 10 || Typ == 11)
        {
          // Types 10 and 11 both re-place every foundation group, since the split decides per
          // group which field it reads.
          for (int i = 0; i < _sgenclass.CurrentGame.Bkf.A(); i++)
            PlaceGroupOptionally(_sgenclass.CurrentGame.Bkf.a(i), false);
        }
        else if (Typ == 100)
        {
          for (int i = 0; i < _sgenclass.CurrentGame.BkH.A(); i++)
            PlaceGroupOptionally(_sgenclass.CurrentGame.BkH.a(i), false);
        }
        else if (Typ == 200)
        {
          for (int i = 0; i < _sgenclass.CurrentGame.BkG.A(); i++)
            PlaceGroupOptionally(_sgenclass.CurrentGame.BkG.a(i), false);
        }
        else if (Typ == 300)
        {
          for (int i = 0; i < _sgenclass.CurrentGame.Bkg.A(); i++)
            PlaceGroupOptionally(_sgenclass.CurrentGame.Bkg.a(i), false);
        }
        else if (Typ == 600)
        {
          // The reserve count comes from GetReserveGroupCount while the groups come from BkF, the
          // same bound the 600 range uses.
          for (int i = 0; i < _sgenclass.GetReserveGroupCount(null); i++)
            PlaceGroupOptionally(_sgenclass.CurrentGame.BkF.a(i), false);
        }
        else if (Typ == 400)
          PlaceGroupOptionally(_sgenclass.CurrentGame.BkE, false);
        else if (Typ == 500)
          PlaceGroupOptionally(_sgenclass.CurrentGame.Bke, false);
      }
      else
      {
        // A rank below 1 becomes rank 2 with the flipdeck flag set; for example 0 or -2 both pass
        // rank 2 and true.
        bool flipdeck = false;

        if (SpcRank < 1)
        {
          // this is a flipdeck setting
          SpcRank = 2;
          flipdeck = true;
        }

        // Types 10, 11, 200 and 300 pass the rank through Dealer.A to _tmp1, _tmp3, _tmp6 and
        // _tmp4; type 500 always passes Rank.Zero to _tmp7; any other type is only logged.
        if (Typ == 10)
          _cards.A(-1, _tmp1,
              Dealer.A((CardsCore.Cards.Rank)SpcRank), flipdeck);
        else if (Typ == 11)
          _cards.A(-1, _tmp3,
              Dealer.A((CardsCore.Cards.Rank)SpcRank), flipdeck);
        else if (Typ == 200)
          _cards.A(-1, _tmp6,
              Dealer.A((CardsCore.Cards.Rank)SpcRank), flipdeck);
        else if (Typ == 300)
          _cards.A(-1, _tmp4,
              Dealer.A((CardsCore.Cards.Rank)SpcRank), flipdeck);
        else if (Typ == 500)
          _cards.A(-1, _tmp7,
              CardsCore.Cards.Rank.Zero, flipdeck);
        else
          global::Core.Log.e(Resources.StringTable.aFd() + Typ);
      }
    }

    /// <summary>
    /// Sets the put spaces.
    /// </summary>
    /// <param name="SpcRank">Space rank.</param>
    /// <param name="Typ">Typ.</param>
    public void SetSpaceRuleFromRank(CardsCore.Cards.Rank SpcRank, short Typ)
    {
      // The enum is cast to short, so it follows the same rules as a numeric rank, including the
      // flipdeck case below 1.
      SetSpaceRule((short)SpcRank, Typ);
    }

    /// <summary>
    /// Sets the deck space types.
    /// </summary>
    /// <param name="Typ">Typ.</param>
    public void SetDeckSpaceType(sbyte Typ)
    {
      // Deck type 1 selects Custom2 and 2 selects Custom1 on phones; any other value gives Blank.
      if (App.Toolkit.DeviceProfile.IsPhoneFamily())
      {
        if (Typ == 1)
          cardSpacesTmp8SpaceType = CardsCore.Cards.CardSpaceType.Custom2;
        else if (Typ == 2)
          cardSpacesTmp8SpaceType = CardsCore.Cards.CardSpaceType.Custom1;
        else
          cardSpacesTmp8SpaceType = CardsCore.Cards.CardSpaceType.Blank;

        // BkE is the 400 group, whose type field was just changed, so it is re-placed at once.
        PlaceGroupOptionally(_sgenclass.CurrentGame.BkE, false);
      }
      else
      {
        // DeckSpaceType
        string namCrdRnk = Resources.StringTable.Text29();

        // Non-phone mode builds a name from a Dealer prefix and a suffix for the type, and passes
        // it for _tmp5, the 400 pile.
        if (Typ == 1)
          namCrdRnk = Dealer.hh + Resources.StringTable.aNa();
        else if (Typ == 2)
          namCrdRnk = Dealer.hh + Resources.StringTable.aNB();
        else
          namCrdRnk = Dealer.hg + Resources.StringTable.aNb();

        _cards.A(-1, true, _tmp5,
            namCrdRnk);
      }

      // The type is stored on the current game in both modes, even when it matched neither 1 nor
      // 2.
      _sgenclass.CurrentGame.Bkd.DeckSpaceType = Typ;
    }

    /// <summary>
    /// Refreshes the display of playable moves after a card change.
    /// </summary>
    /// <param name="Crd">Crd.</param>
    public void RefreshPlayableMoves(CardsCore.Card Crd)
    {
      // Default mode skips the refresh when the user turned ShowPlayableMoves off; phone mode
      // always refreshes.
      if (App.Toolkit.DeviceProfile.IsDefaultMode() && !_trc.GetUserOptions(false).Misc.ShowPlayableMoves)
        return;

      // The renderer calls below run between _cards.aK and _cards.aj, with extra u and U calls
      // only in default mode.
      _cards.aK();

      if (App.Toolkit.DeviceProfile.IsDefaultMode())
        _baseGame.No.u();

      // Phones call k, other modes pass BlendMode.att to a.
      if (App.Toolkit.DeviceProfile.IsPhoneFamily())
        _baseGame.No.k();
      else
        _baseGame.No.a(global::Core.SpriteRenderer.BlendMode.att);

      _baseGame.No.d(false);

      wastePile.I();

      _baseGame.No.P();

      if (App.Toolkit.DeviceProfile.IsDefaultMode())
        _baseGame.No.U();

      _cards.aj();
    }

    /// <summary>
    /// Reset the state of the class. Called when a new game is about to be played.
    /// </summary>
    public void ResetPiles()
    {
      // The Dealer is cleared first, then e is called on all nine piles; the space-type fields and
      // _curTableauCount are left as they are.
      _boardTexturesClass.c();
      _tmp1.e();
      _tmp6.e();
      _tmp2.e();
      _tmp3.e();
      _tmp7.e();
      _tmp4.e();
      _tmp8.e();
      _tmp5.e();
      wastePile.e();
    }
  }
}
