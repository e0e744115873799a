/*
 * Lists replay entries of a chosen type and starts the selected one. A(object) clears
 * ClickedVideoButton and resets an out-of-range VideosType to 0; there are 2 types, or 3 on
 * phone-family devices. It then binds the header selector, reloads the list and restores the row
 * last remembered for that type. LoadVideoList asks the timer service for the entries of the
 * current type and writes each entry's Note into ItemList, and GetSelectedVideo maps the list
 * selection back to an entry. SaveSelection sets the footer text and remembers the selected index
 * per type, while PlaySelectedVideo starts a replay through the drag handler.
 */
namespace App.Options
{
	using App.Screens;
	using App.Screens2;
	using App.Sessions;
	using App.Toolkit;
	using Engine;

	public class VideosScreen : VideosScreenLayout
	{
		private GameController controller;
		/// <summary>
		/// Remembered list index per type, with -1 meaning none, indexed by VideosType; four slots
		/// cover up to 3 valid types.
		/// </summary>
		private int[] selectedIndices;

		private StringHolder emptyText;

		public override void A(Message message)
		{
		}

		public VideosScreen(GameController controller, ScreenContext context)
			: base(context)
		{
			this.controller = controller;
			this.selectedIndices = new int[4];

			for (int index = 0; index < 4; index++)
			{
				this.selectedIndices[index] = -1;
			}

			this.emptyText = new StringHolder(null);
		}

		public override void A(object data)
		{
			this.controller.GetUserOptions(false).ClickedVideoButton = 0;
			
			if (this.EmailLabel != null)
			{
				this.EmailLabel.ap();
			}

			if (this.NameLabel != null)
			{
				this.NameLabel.ap();
			}

			if (this.StatusLabel != null)
			{
				this.StatusLabel.ap();
			}

			if (this.ClearButton != null)
			{
				this.ClearButton.ap();
			}

			if (this.TopIndexLabel != null)
			{
				this.TopIndexLabel.ap();
			}

			if (this.BottomIndexLabel != null)
			{
				this.BottomIndexLabel.ap();
			}

			this.HeaderLabel.a(2, Resources.StringTable.BoC());

			int typeCount;
			typeCount = 2;
			if (DeviceProfile.IsPhoneFamily())
			{
				typeCount++;
			}

			// The type must be valid before it is used as an index into selectedIndices.
			if (this.controller.GetUserOptions(false).VideosType < 0 || this.controller.GetUserOptions(false).VideosType >= typeCount)
			{
				this.controller.GetUserOptions(false).VideosType = 0;
			}

			this.HeaderLabel.A<sbyte>(this.controller.GetUserOptions(false).VideosType, new Widget.ControlEventHandler(this.OnVideosTypeChanged), false);

			this.UpdateVideoPanel();

			// A row is restored only when one was remembered for this type.
			if (this.ItemList != null && this.selectedIndices[(int) this.controller.GetUserOptions(false).VideosType] >= 0)
			{
				this.ItemList.A(this.selectedIndices[(int)this.controller.GetUserOptions(false).VideosType], (sbyte)1, true, (sbyte)0);
				this.ItemList.q();
			}
		}

		public void LoadVideoList()
		{
			// VideosType is cast to a ReplayMode, so the timer service lists entries for the
			// current type before the rows are filled.
			this.controller.GetTimerService().A((ReplayController.ReplayMode)(int)this.controller.GetUserOptions(false).VideosType, false);
			if (this.ItemList == null)
			{
				return;
			}

			this.ItemList.A(false, true, false, true, (sbyte)0, false, 0f);
			this.ItemList.A(false, 0f, 0f, 0f, true, -1f, -1f, true, 1f, true, -1f);
			this.ItemList.A(1);
			this.ItemList.A(true);
			this.ItemList.A(Backdrop.SizeKey.BYB, default(int?));

			// Null entries still get the I() call for their index but no text in column 0.
			for (int index = 0; index < this.controller.GetTimerService().A(); index++)
			{
				this.ItemList.I();
				ReplayController.ReplayRequest video;
				video = this.controller.GetTimerService().A(index);
				if (video != null)
				{
					this.ItemList.A(index, 0, video.Note);
				}
			}

			this.ItemList.A(0, TextBlock.HorizontalAlign.Left);

			if (this.FooterLabel != null)
			{
				this.FooterLabel.ap();
			}

			if (this.SubmitButton != null)
			{
				this.SubmitButton.ap();
			}
		}

		public override bool A(Widget sender, Widget.PendingRequest request)
		{
			// The Panel check runs first, so a sender Panel accepts never reaches the other
			// branches.
			if (this.Panel != null && this.Panel.A(sender))
			{
				this.ShowVideoHelp();
			}
			else if (sender == this.ConfirmButton)
			{
				this.PlaySelectedVideo();
			}
			else if (sender == this.ItemList)
			{
				this.SaveSelection(request, 0, 0);
			}
			else if (sender == this.HeaderLabel)
			{
				this.UpdateVideoPanel();
			}
			else if (sender == this.SubmitButton)
			{
				this.ShowVideosPanel();
			}
			else
			{
				return false;
			}

			return true;
		}

		public override void a()
		{
		}

		private ReplayController.ReplayRequest GetSelectedVideo(out int index)
		{
			index = -1;
			if (this.ItemList == null)
			{
				return null;
			}

			int selected;
			selected = this.ItemList.k();
			// With exactly one entry, selection is forced to 0 whatever the list reports. An
			// out-of-range selection returns null with index -1.
			if (this.controller.GetTimerService().A() == 1)
			{
				selected = 0;
			}

			if (selected < 0 || selected >= this.controller.GetTimerService().A())
			{
				return null;
			}

			index = selected;
			return this.controller.GetTimerService().A(selected);
		}

		private ReplayController.ReplayRequest GetSelectedVideo()
		{
			int index;
			return this.GetSelectedVideo(out index);
		}

		public void UpdateVideoPanel()
		{
			this.LoadVideoList();
			// For type 0 the footer gets a fixed phrase and L(), and the submit button gets ap().
			// Other types keep the state LoadVideoList left.
			if (this.controller.GetUserOptions(false).VideosType == 0)
			{
				if (this.FooterLabel != null)
				{
					this.FooterLabel.A(LanguageManager.GetPhraseAlias(Resources.StringTable.Boc()));
					this.FooterLabel.L();
				}
				
				if (this.SubmitButton != null)
				{
					this.SubmitButton.ap();
				}
			}
		}

		public void SaveSelection(Widget.PendingRequest request, int first, int second)
		{
			if (this.FooterLabel == null || this.SubmitButton == null)
			{
				return;
			}

			this.FooterLabel.ap();
			this.SubmitButton.ap();

			ReplayController.ReplayRequest video;
			video = this.GetSelectedVideo();
			if (video == null)
			{
				return;
			}

			// Footer text depends on the entry's ExpectedName. A name matching the fixed string
			// gets one phrase. A game the core lacks gets the upgrade text and submit button, but
			// only once VideosViewedUpgradeVideo has been set by PlaySelectedVideo.
			if (StringUtil.A(video.ExpectedName, Resources.StringTable.BoD()))
			{
				this.FooterLabel.A(LanguageManager.GetPhraseAlias(Resources.StringTable.Bod()));
				this.FooterLabel.L();
			}
			else if (!this.controller.GetGameCore().HasGameNamed(video.ExpectedName) && this.controller.GetUserOptions(false).VideosViewedUpgradeVideo)
			{
				if (DeviceProfile.IsPhoneFamily())
				{
					this.FooterLabel.A(LanguageManager.GetPhraseAlias(Resources.StringTable.BoE()));
					this.FooterLabel.L();
					this.SubmitButton.A(LanguageManager.GetPhraseAlias(Resources.StringTable.GetString6155()));
				}
				else
				{
					this.FooterLabel.A(LanguageManager.GetPhraseAlias(Resources.StringTable.Boe()));
					this.FooterLabel.L();
					this.SubmitButton.A(LanguageManager.GetPhraseAlias(Resources.StringTable.BoF()));
				}

				this.SubmitButton.L();
			}

			int typeCount;
			typeCount = 2;
			if (DeviceProfile.IsPhoneFamily())
			{
				typeCount++;
			}

			// When no entry is selected the method returns earlier, so the remembered index for
			// the type keeps its previous value.
			if (this.ItemList != null && this.controller.GetUserOptions(false).VideosType >= 0 && this.controller.GetUserOptions(false).VideosType < typeCount)
			{
				this.selectedIndices[(int)this.controller.GetUserOptions(false).VideosType] = this.ItemList.k();
			}
		}

		public void PlaySelectedVideo()
		{
			ReplayController.ReplayRequest video;
			video = this.GetSelectedVideo();
			if (video == null)
			{
				this.xA.A(null, LanguageManager.GetPhraseAlias(Resources.StringTable.Bof())?.A(), 1.5d, false);
				return;
			}

			// Trying to play an entry whose game the core lacks sets VideosViewedUpgradeVideo,
			// which changes SaveSelection's footer from then on.
			if (!this.controller.GetGameCore().HasGameNamed(video.ExpectedName))
			{
				this.controller.GetUserOptions(false).VideosViewedUpgradeVideo = true;
			}

			// Playback is ended before the replay starts. If StartReplay returns false, a message
			// is passed to xA and ShowCurrentVideo is not called.
			this.controller.GetDragHandler().EndPlayback(false);
			if (!this.controller.GetDragHandler().StartReplay(video, ReplayController.PlayState.Recording, this.ShowCurrentVideo))
			{
				this.xA.B(Resources.StringTable.Bmm());
				return;
			}
		}

		public void ShowCurrentVideo()
		{
			this.controller.GetTimerService().a();
			this.xA.A(TableScreen.WebLauncherScreenId);
		}

		public void ShowVideosPanel()
		{
			this.controller.GetScreenManager(false).L().f();
		}

		public void ShowVideoHelp()
		{
			this.xA.A(this.controller.GetDefaultScreen());
			this.controller.GetTimerService().a();
		}

		/// <summary>
		/// Only stores the type. The list reloads when HeaderLabel's request reaches
		/// UpdateVideoPanel.
		/// </summary>
		private void OnVideosTypeChanged(Widget control)
		{
			this.controller.GetUserOptions(false).VideosType = control.BR();
		}
	}
}
