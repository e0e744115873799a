using System;

using Core;
using App.Sessions;
using App.Toolkit;
using App.Screens;
using App.Screens2;
using Resources;
using CardsCore;
using Engine;

namespace App.Options
{
public class CardActivationScreen : FormScreen
{
	private GameController game;
	private sbyte accIndex;
	private StringHolder accName;
	private StringHolder dlcPass;
	private StringHolder pinCode;

	private const string PT_ACC_CODE = "AccCode100";

	private const string PT_DLC_ENC = "DlcEnc100";
	const int STRING_LEN = 80;
	const int PIN_STRING_LEN = 80;
	const int PIN_CODE_LEN = 64;

	private const string PT_LOAD_PATH = "SolCardDecks1Path";

	public CardActivationScreen(GameController gameController, ScreenContext context): base(context)
	{
		game = gameController;
		accName = new StringHolder(null);
		dlcPass = new StringHolder(null);
		pinCode = new StringHolder(null);
		accIndex = -1;
	}

	override public void A(object par)
	{
		if(par == null || par.GetType() != typeof(sbyte))
		{
			if (accIndex < 0)
			{
				Log.LogFailure((Log.LogEntry)null);
				Gui.GoBack();
				return;
			}
		}
		else
		{
			accIndex = (sbyte) par;
		}

		string accCode;
		if (accIndex == 0)
		{
			accCode = LanguageManager.GetPhraseOrDefaultAlias(StringTable.AccountPhraseKey(), StringTable.AccountPhraseDefault(), false)?.GetText();
		}
		else
		{
			Log.LogError(StringTable.UnknownAccountMessage() + accIndex);
			Gui.GoBack();
			return;
		}

		Header.SetText(accCode + StringTable.AccountSeparator() + LanguageManager.GetPhraseOrDefaultAlias(StringTable.DlcReferenceKey(), StringTable.DlcReferenceDefault(), false)?.ToString());

		AccountField.Bind(accName, STRING_LEN);
		PasswordField.Bind(dlcPass, PIN_STRING_LEN);
		PinField.Bind(pinCode, PIN_CODE_LEN);
	}

	override public void a()
	{

	}

	override public bool A(Widget obj, Widget.PendingRequest par)
	{
		if(Header != null && Header.Contains(obj))
		{
			Cancel();
		}
		else if(obj == SubmitButton)
		{
			Submit();
		}
		else if(obj == KeyButton)
		{
			GenerateKey();
		}
		else
		{
			return false;
		}
		return true;
	}

	public void Submit()
	{
		int z = 0;

		accName.Set(accName.Get().Trim());
		dlcPass.Set(dlcPass.Get().Trim());
		pinCode.Set(pinCode.Get().Trim());

		if (StringUtil.IsNullOrEmpty(accName.Get()))
		{
			Gui.ShowError(StringTable.AccountEmptyMessage());
		}
		else if (StringUtil.IsNullOrEmpty(dlcPass.Get()))
		{
			Gui.ShowError(StringTable.PasswordEmptyMessage());
		}
		else if (StringUtil.IsNullOrEmpty(pinCode.Get()))
		{
			Gui.ShowError(StringTable.PinEmptyMessage());
		}
		else
		{
			byte[] fileData = CodeDecoder.DecodeBytes(StringTable.ActivationKey(), pinCode.Get());
			if (fileData == null)
			{
				z = 1;
			}
			else
			{
				string fileInfo = BinaryHelper.ToText(fileData, false);

				if (fileInfo == null || fileInfo.Length != 14)
				{
					Log.LogError(StringTable.WrongFileLengthMessage() + (fileInfo == null ? 0 : fileInfo.Length));
					z = 1;
				}
				else
				{
					bool fileFormat = false;
					if (fileInfo[0] == 'S')
					{
						fileFormat = true;
					}
					if (!fileFormat)
					{
						Log.LogError(StringTable.UnknownFileMessage() + fileInfo[0] + StringTable.Text34());
						z = 3;
					}
					else
					{
						int fileLang = -1;
						if (fileInfo[1] == 'C')
						{
							fileLang = 0;
						}

						if (fileLang < 0)
						{
							Log.LogError(StringTable.UnknownLanguageMessage() + fileInfo[1] + StringTable.Text34());
							z = 3;
						}
						else if (fileLang != this.accIndex)
						{
							Log.LogError(StringTable.WrongAccountMessage() + fileInfo[1] + StringTable.Text34());
							z = 3;
						}
						else
						{
							string checkFirstName;
							if (accName.Get().Length >= 2)
							{
								checkFirstName = accName.Get().Substring(0, 2);
							}
							else
							{
								checkFirstName = accName.Get()[0] + StringTable.Text20();
							}

							if (!StringUtil.AreEqual(fileInfo.Substring(2, 2), checkFirstName))
							{
								Log.LogError(StringTable.AccountMismatchMessage() + fileInfo[2] + StringTable.Text26() + fileInfo[3] + StringTable.Text92() + checkFirstName + StringTable.Text32());
								z = 4;
							}
							else
							{
								string checkLastName;
								if (dlcPass.Get().Length >= 2)
								{
									checkLastName = dlcPass.Get().Substring(0, 2);
								}
								else
								{
									checkLastName = dlcPass.Get()[0] + StringTable.Text20();
								}

								if (!StringUtil.AreEqual(fileInfo.Substring(4, 2), checkLastName))
								{
									Log.LogError(StringTable.PasswordMismatchMessage() + fileInfo[4] + StringTable.Text26() + fileInfo[5] + StringTable.Text92() + checkLastName + StringTable.Text32());
									z = 5;
								}
								else
								{
									string fileDtStr = fileInfo.Substring(6);

									if (fileDtStr.Length != 8)
									{
										Log.LogError(StringTable.WrongDateMessage() + fileDtStr.Length + StringTable.Text34());
										z = 6;
									}
									else
									{
										for (int i = 0; i < 8; i++)
										{
											if (fileDtStr[i] < '0' || fileDtStr[i] > '9')
											{
												Log.LogError(StringTable.WrongDateMessage() + i + StringTable.DateCharSeparator() + fileDtStr[i] + StringTable.Text34());
												z = 7;
												break;
											}
										}

										if (z == 0)
										{
											System.Text.RegularExpressions.Regex rPat =
												new System.Text.RegularExpressions.Regex(StringTable.DatePattern());

											var m1 = rPat.Match(fileDtStr);
											if (!m1.Success)
											{
												Log.LogError(StringTable.WrongDateFormatMessage() + fileDtStr + StringTable.Text34());
												z = 7;
											}
											else
											{
												int year, month, day;
												if (!int.TryParse(m1.Groups[1].Value, System.Globalization.NumberStyles.Integer, System.Globalization.CultureInfo.InvariantCulture, out year)
												 || !int.TryParse(m1.Groups[2].Value, System.Globalization.NumberStyles.Integer, System.Globalization.CultureInfo.InvariantCulture, out month)
												 || !int.TryParse(m1.Groups[3].Value, System.Globalization.NumberStyles.Integer, System.Globalization.CultureInfo.InvariantCulture, out day)
												 || year < 2000
												 || month < 1 || month > 12
												 || day < 1 || day > 31)
												{
													Log.LogError(StringTable.IncorrectDateMessage() + fileDtStr + StringTable.Text34());
													z = 7;
												}
												else
												{
													GameDate chPoint = new GameDate(year, (sbyte) month, (sbyte) day);

													if (!chPoint.Check(2000, false))
													{
														z = 8;
													}
													else
													{
														chPoint.Apply();
														GameDate.GetCurrent().Apply();

														string data = CodeDecoder.DecodeText(pinCode.Get());

														if (StringUtil.IsNullOrEmpty(data))
														{
															z = 9;
														}
														else if (accIndex != 0)
														{
															z = 10;
														}
														else
														{
															string section, pathFile;

															section = StringTable.DeckSection();

															int z0 = -1;

															for (int i = 0; i < 26; i++)
															{
																pathFile = StringTable.DeckPathPrefix() + (char) ('A' + i);

																if (Prefs.Get(StringTable.PrefsName(), section, pathFile, false, false) == null)
																{
																	z0 = i;
																	i = 26;
																}
															}

															if (z0 < 0)
															{
																z0 = BinaryHelper.RandomInt(26);
															}

															pathFile = StringTable.DeckPathPrefix() + (char) ('A' + z0);

															byte[] rawData = BinaryHelper.ToBytes(data, false);

															Prefs.Set(StringTable.PrefsName(), section, pathFile, rawData, false);

															if (this.accIndex == 0)
															{
																this.game.RestartGame(false);

																Gui.GoBack();

																if (!Gui.IsBusy())
																{
																	Gui.ShowMessage(LanguageManager.GetPhraseAlias(StringTable.ActivationDoneKey()));
																}
															}
															else
															{
																z = 11;
															}
														}
													}
												}
											}
										}
									}
								}
							}
						}
					}
				}
			}
		}

		if (z >= 10)
		{
			Gui.ShowFailure(StringTable.ActivationErrorPrefix() + z, StringTable.ActivationErrorHint());
		}
		else if (z > 0)
		{
			Gui.ShowFailure(StringTable.ActivationErrorPrefix() + z, StringTable.ActivationErrorTitle());
		}
	}

	public void GenerateKey()
	{
		if (pinCode == null)
		{
			Log.LogFailure((Log.LogEntry)null);
			return;
		}

		pinCode.Set(TextHelper.GetText(PIN_CODE_LEN));
		PinField.SetValue(pinCode.Get(), false);
	}

	override public void A(Message par)
	{

	}

	public void Cancel()
	{
		ClearFields();
		Gui.GoBack();
	}

	public void ClearFields()
	{
		accName.Set(null);
		dlcPass.Set(null);
		pinCode.Set(null);
	}
}
}
