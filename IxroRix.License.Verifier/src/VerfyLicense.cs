/*
 * Decodes and checks license keys made of six dash-separated blocks. Letters are mapped to digits,
 * so each block becomes a seven-digit string. Each field is recovered as its last four digits
 * minus the first two-digit number times the square of a digit. Blocks two to six must begin with
 * the digit sum of the block before them, which chains the blocks. verityLicense compares the
 * fields with required values and returns 1 or a negative code, GetLicenseValues returns the
 * fields as a LicenseObject, and CheckOfflineCheckSum turns a verified key's digit sums into an
 * MD5 hex string.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace IxroRix.License.Verifier
{
	public class VerfyLicense
	{
		/// <summary>
		/// Used only by getCharFromInt; Random.Next excludes its upper bound, so Next(0, 1) there
		/// returns 0 every time.
		/// </summary>
		private static Random theGlobRandom = new Random();

		#region Lizenz prüfen
		/// <summary>
		/// Returns 1 for a valid key. The negative codes run from -89 for a wrong block count
		/// through the chain to -75 for too few instances, and any exception gives -99. Each check
		/// runs only after the earlier ones pass, so the code names exactly the step that failed.
		/// </summary>
		public static int verityLicense(string theLicense, LicenseObject theDefinedLicenseValues)
		{
			try
			{
				string[] theLicenseBlocks = theLicense.Split('-');

				string Block1 = string.Empty;
				string Block2 = string.Empty;
				string Block3 = string.Empty;
				string Block4 = string.Empty;
				string Block5 = string.Empty;
				string Block6 = string.Empty;


				int UserCountCheck = 0;
				int EditionCheck = 0;
				int ValidTillVersionCheck = 0;
				int ApplicationCodeCheck = 0;
				DateTime ValidTillDateCheck = DateTime.Now.AddYears(-2);
				bool VirtualMaschineCheck = false;
				int InstancesCountCheck = 0;

				// Exactly six blocks are required; extra or missing dashes give -89.
				if (theLicenseBlocks.Length == 6)
				{
					// Each block is converted on its own; if the converted form is not seven
					// characters, the block is kept as typed, so the length tests below reject it.
					Block1 = MixedBlockToIntBlock(theLicenseBlocks[0]);
					Block2 = MixedBlockToIntBlock(theLicenseBlocks[1]);
					Block3 = MixedBlockToIntBlock(theLicenseBlocks[2]);
					Block4 = MixedBlockToIntBlock(theLicenseBlocks[3]);
					Block5 = MixedBlockToIntBlock(theLicenseBlocks[4]);
					Block6 = MixedBlockToIntBlock(theLicenseBlocks[5]);

					// Only blocks one and two are length-checked explicitly here.
					if (Block1.Length == 7)
					{
						UserCountCheck = LicenseGetUserCount(Block1);

						// The key's user count must be at least the required count; a key may
						// grant more.
						if (UserCountCheck >= theDefinedLicenseValues.UserCount)
						{
							if (Block2.Length == 7)
							{
								// Chain check: the digit sum of block one must equal the first two
								// digits of block two. For block one 1220053 the sum is
								// 1+2+2+0+0+5+3 = 13, so block two must start with 13.
								if ((GetQuersumme(Convert.ToInt32(Block1)) == Plausibilitätsprüfung(Block2)))
								{
									EditionCheck = LicenseGetEditionCode(Block2);

									if (EditionCheck >= theDefinedLicenseValues.EditionsCode)
									{
										if ((GetQuersumme(Convert.ToInt32(Block2)) == Plausibilitätsprüfung(Block3)))
										{
											ValidTillVersionCheck = LicenseGetGueltigBisVersion(Block3);

											if (ValidTillVersionCheck >= theDefinedLicenseValues.ValidTillVersionMajorRelease)
											{
												if ((GetQuersumme(Convert.ToInt32(Block3)) == Plausibilitätsprüfung(Block4)))
												{
													ApplicationCodeCheck = LicenseGetAnwendungsCode(Block4);

													// Unlike the other numeric fields, the application
													// code must match exactly.
													if (ApplicationCodeCheck == theDefinedLicenseValues.ApplicationCode)
													{
														if ((GetQuersumme(Convert.ToInt32(Block4)) == Plausibilitätsprüfung(Block5)))
														{
															ValidTillDateCheck = LicenseGetGueltigBisDatum(Block5);

															// The decoded date is midnight on day 1 of the
															// encoded month, so the key stops passing once that
															// moment is reached.
															if (ValidTillDateCheck >= DateTime.Now)
															{
																if ((GetQuersumme(Convert.ToInt32(Block5)) == Plausibilitätsprüfung(Block6)))
																{

																	VirtualMaschineCheck = LicenseGetVirtuelleMaschineErlaubt(Block6);

																	// Passes when the key's virtual-machine flag equals
																	// the required flag, or when the key allows virtual
																	// machines whatever is required.
																	if (VirtualMaschineCheck == theDefinedLicenseValues.VirtualMaschine || VirtualMaschineCheck == true)
																	{
																		InstancesCountCheck = LicenseGetAnzahlErlaubterInstanzen(Block6);

																		// The key's allowed instance count must be at least
																		// the required value.
																		if (InstancesCountCheck >= theDefinedLicenseValues.InstancesCount)
																		{
																			return 1;
																		}
																		else
																		{
																			return -75;
																		}
																	}
																	else
																	{
																		return -76;
																	}
																}
																else
																{
																	return -77;
																}
															}
															else
															{
																return -78;
															}
														}
														else
														{
															return -79;
														}
													}
													else
													{
														return -80;
													}
												}
												else
												{
													return -81;
												}
											}
											else
											{
												return -82;
											}
										}
										else
										{
											return -83;
										}
									}
									else
									{
										return -84;
									}
								}
								else
								{
									return -85;
								}
							}
							else
							{
								return -86;
							}
						}
						else
						{
							return -87;
						}
					}
					else
					{
						return -88;
					}
				}
				else
				{
					return -89;
				}
			}
			catch
			{
				return -99;
			}
		}

		/// <summary>
		/// Maps non-digit characters through the string CharToInt and returns the mapped string
		/// only when it has seven characters; otherwise, or on an exception, the original block is
		/// returned unchanged.
		/// </summary>
		private static string MixedBlockToIntBlock(string Block)
		{
			string IntBlock = string.Empty;
			char myChar;
			try
			{
				foreach (var InBlockChar in Block)
				{
					myChar = InBlockChar;

					// Char.IsNumber also accepts Unicode numerals beyond 0-9, and these pass
					// through unmapped.
					if (Char.IsNumber(myChar))
					{
						IntBlock = IntBlock + myChar.ToString();
					}
					else
					{
						IntBlock = IntBlock + CharToInt(myChar.ToString());
					}
				}

				if (IntBlock.Length == 7)
				{
					return IntBlock;
				}
				else
				{
					return Block;
				}
			}
			catch
			{
				return Block;
			}
		}

		/// <summary>
		/// Maps one letter to a digit character. Characters outside the table, including lowercase
		/// letters other than 'o', are returned unchanged, so later numeric conversion of the block
		/// throws.
		/// </summary>
		private static string CharToInt(string theChar)
		{
			try
			{
				string CharInInt = string.Empty;
				CharInInt = theChar;

				// The tests are independent and no letter appears in two of them, so at most one
				// assignment takes effect.
				if (theChar == "T" || theChar == "C" || theChar == "M" || theChar == "V" || theChar == "R" || theChar == "P" || theChar == "I")
				{
					CharInInt = "0";
				}

				if (theChar == "A" || theChar == "U")
				{
					CharInInt = "1";
				}

				if (theChar == "D" || theChar == "L")
				{
					CharInInt = "2";
				}


				if (theChar == "G" || theChar == "B")
				{
					CharInInt = "3";
				}

				if (theChar == "J" || theChar == "E")
				{
					CharInInt = "4";
				}

				if (theChar == "X" || theChar == "Y")
				{
					CharInInt = "5";
				}

				if (theChar == "H" || theChar == "Z")
				{
					CharInInt = "6";
				}

				if (theChar == "W" || theChar == "Q")
				{
					CharInInt = "7";
				}

				if (theChar == "K" || theChar == "F")
				{
					CharInInt = "8";
				}

				if (theChar == "S" || theChar == "o")
				{
					CharInInt = "9";
				}

				return CharInInt;
			}
			catch
			{
				return theChar;
			}
		}
		#endregion

		#region Lizenz-Object aus Lizenz holen
		/// <summary>
		/// Decodes a key without comparing it to required values and without checking the digit-sum
		/// chain. On failure it returns a LicenseObject whose integer fields all hold one negative
		/// code, with a date two years back and the flag false. The codes are: -2 wrong block
		/// count, -3 a block not seven characters, -4 to -7 user count, edition, version or
		/// application code not positive, -8 date not after the start of 2000, -9 no instances, and
		/// -1 for an exception.
		/// </summary>
		public static LicenseObject GetLicenseValues(string License)
		{
			try
			{
				string[] theLicenseBlocks = License.Split('-');

				string Block1 = string.Empty;
				string Block2 = string.Empty;
				string Block3 = string.Empty;
				string Block4 = string.Empty;
				string Block5 = string.Empty;
				string Block6 = string.Empty;


				int UserCountCheck = 0;
				int EditionCheck = 0;
				int ValidTillVersionCheck = 0;
				int ApplicationCodeCheck = 0;
				DateTime ValidTillDateCheck = DateTime.Now.AddYears(-2);
				bool VirtualMaschineCheck = false;
				int InstancesCountCheck = 0;

				if (theLicenseBlocks.Length == 6)
				{
					// Unlike verityLicense, this uses the char CharToInt directly and keeps each
					// converted block whatever its length, so the check below rejects any block
					// that is not seven characters.
					foreach (char LicenseChar in theLicenseBlocks[0])
					{
						Block1 = Block1 + CharToInt(LicenseChar);
					}

					foreach (char LicenseChar in theLicenseBlocks[1])
					{
						Block2 = Block2 + CharToInt(LicenseChar);
					}


					foreach (char LicenseChar in theLicenseBlocks[2])
					{
						Block3 = Block3 + CharToInt(LicenseChar);
					}


					foreach (char LicenseChar in theLicenseBlocks[3])
					{
						Block4 = Block4 + CharToInt(LicenseChar);
					}


					foreach (char LicenseChar in theLicenseBlocks[4])
					{
						Block5 = Block5 + CharToInt(LicenseChar);
					}


					foreach (char LicenseChar in theLicenseBlocks[5])
					{
						Block6 = Block6 + CharToInt(LicenseChar);
					}


					if (Block1.Length == 7 && Block2.Length == 7 && Block3.Length == 7 && Block4.Length == 7 && Block5.Length == 7 && Block6.Length == 7)
					{
						UserCountCheck = LicenseGetUserCount(Block1);

						if (UserCountCheck > 0)
						{

							EditionCheck = LicenseGetEditionCode(Block2);

							if (EditionCheck > 0)
							{
								ValidTillVersionCheck = LicenseGetGueltigBisVersion(Block3);

								if (ValidTillVersionCheck > 0)
								{
									ApplicationCodeCheck = LicenseGetAnwendungsCode(Block4);

									if (ApplicationCodeCheck > 0)
									{
										ValidTillDateCheck = LicenseGetGueltigBisDatum(Block5);

										if (ValidTillDateCheck > new DateTime(2000, 1, 1))
										{

											// The virtual-machine flag is taken as decoded; unlike
											// the other fields, it does not decide whether an
											// error object is returned.
											VirtualMaschineCheck = LicenseGetVirtuelleMaschineErlaubt(Block6);

											InstancesCountCheck = LicenseGetAnzahlErlaubterInstanzen(Block6);

											if (InstancesCountCheck > 0)
											{
												return new LicenseObject(UserCountCheck, EditionCheck, ValidTillVersionCheck, ApplicationCodeCheck, ValidTillDateCheck, VirtualMaschineCheck, InstancesCountCheck);
											}
											else
											{
												return new LicenseObject(-9, -9, -9, -9, DateTime.Now.AddYears(-2), false, -9);
											}
										}
										else
										{
											return new LicenseObject(-8, -8, -8, -8, DateTime.Now.AddYears(-2), false, -8);
										}
									}
									else
									{
										return new LicenseObject(-7, -7, -7, -7, DateTime.Now.AddYears(-2), false, -7);
									}
								}
								else
								{
									return new LicenseObject(-6, -6, -6, -6, DateTime.Now.AddYears(-2), false, -6);
								}
							}
							else
							{
								return new LicenseObject(-5, -5, -5, -5, DateTime.Now.AddYears(-2), false, -5);
							}
						}
						else
						{
							return new LicenseObject(-4, -4, -4, -4, DateTime.Now.AddYears(-2), false, -4);
						}
					}
					else
					{
						return new LicenseObject(-3, -3, -3, -3, DateTime.Now.AddYears(-2), false, -3);
					}
				}
				else
				{
					return new LicenseObject(-2, -2, -2, -2, DateTime.Now.AddYears(-2), false, -2);
				}
			}
			catch
			{
				return new LicenseObject(-1, -1, -1, -1, DateTime.Now.AddYears(-2), false, -1);
			}
		}

		/// <summary>
		/// Decodes the usual field value from block six, pads it to four digits and takes its last
		/// two digits as the instance count; the first digit carries the virtual-machine flag. For
		/// 1221053, the parts 12, 2 and 1053 give 1053 - 12*2*2 = 1005, padded to "1005", so five
		/// instances. Any exception returns 1.
		/// </summary>
		private static int LicenseGetAnzahlErlaubterInstanzen(string Block6)
		{
			int Block6Part1 = 1;
			int Block6Part2 = 0;
			int Block6Part3 = 0;

			int IntInstanzenAnzahl = 0;

			string InstanzenAnzahl = string.Empty;

			try
			{
				Block6Part2 = Convert.ToInt32(Block6[0].ToString() + Block6[1].ToString());

				Block6Part3 = Convert.ToInt32(Block6[2].ToString());

				IntInstanzenAnzahl = Convert.ToInt32(Block6[3].ToString() + Block6[4].ToString() + Block6[5].ToString() + Block6[6].ToString());

				InstanzenAnzahl = (IntInstanzenAnzahl - (Block6Part2 * Block6Part3 * Block6Part3)).ToString().PadLeft(4, '0');

				Block6Part1 = Convert.ToInt32(InstanzenAnzahl[2].ToString() + InstanzenAnzahl[3].ToString());

				return Block6Part1;
			}
			catch
			{
				return 1;
			}
		}

		/// <summary>
		/// Decodes the same four-digit value as the instance count and returns true when its first
		/// digit is '1'. For 1221053 the value 1005 starts with 1, so virtual machines are allowed.
		/// Any other first digit, including the '0' from padding a value below 1000, or an
		/// exception, gives false.
		/// </summary>
		private static bool LicenseGetVirtuelleMaschineErlaubt(string Block6)
		{
			int Block6Part1 = 0;
			int Block6Part2 = 0;
			int Block6Part3 = 0;

			string InstanzenAnzahl = string.Empty;

			int Part7And8 = 0;

			try
			{
				Block6Part1 = Convert.ToInt32(Block6[0].ToString() + Block6[1].ToString());

				Block6Part2 = Convert.ToInt32(Block6[2].ToString());

				InstanzenAnzahl = string.Empty;

				Part7And8 = Convert.ToInt32(Block6[3].ToString() + Block6[4].ToString() + Block6[5].ToString() + Block6[6].ToString());

				Block6Part3 = Part7And8;

				InstanzenAnzahl = (Part7And8 - (Block6Part1 * Block6Part2 * Block6Part2)).ToString().PadLeft(4, '0');

				if (InstanzenAnzahl[0].ToString() == "1")
				{
					return true;
				}
				else
				{
					return false;
				}
			}
			catch
			{
				return false;
			}
		}

		/// <summary>
		/// Decodes block five into a four-digit value read as month then year: the first two digits
		/// are the month, and the last two are added to 2000, with day 1 at midnight. A month
		/// outside 1-12 makes the DateTime constructor throw. The catch then returns a date 1999
		/// years back, which fails both the expiry check and the year-2000 check.
		/// </summary>
		private static DateTime LicenseGetGueltigBisDatum(string Block5)
		{
			int Block5Part1 = 0;
			int Block5Part2 = 0;
			int Block5Part3 = 0;
			int Block5Part4 = 0;
			int Block5Part5 = 0;

			try
			{
				DateTime IstDatum = DateTime.Now.AddYears(-2);


				string DatumsAnzahl = "0115";

				Block5Part1 = Convert.ToInt32(Block5[0].ToString() + Block5[1].ToString());

				Block5Part2 = Convert.ToInt32(Block5[2].ToString());

				Block5Part3 = Convert.ToInt32(Block5[3].ToString() + Block5[4].ToString() + Block5[5].ToString() + Block5[6].ToString());

				DatumsAnzahl = (Block5Part3 - (Block5Part1 * Block5Part2 * Block5Part2)).ToString().PadLeft(4, '0');

				Block5Part4 = Convert.ToInt32(DatumsAnzahl[0].ToString() + DatumsAnzahl[1].ToString());

				Block5Part5 = Convert.ToInt32(DatumsAnzahl[2].ToString() + DatumsAnzahl[3].ToString()) + 2000;

				IstDatum = new DateTime(Block5Part5, Block5Part4, 1, 0, 0, 0);

				return IstDatum;
			}
			catch
			{
				return DateTime.Now.AddYears(-1999);
			}
		}

		/// <summary>
		/// Returns c - a*b*b, where a is the first two digits, b the third digit and c the last
		/// four; for 1220053 that is 53 - 12*2*2 = 5. Any exception, such as a short block or a
		/// non-digit, gives -1.
		/// </summary>
		private static int LicenseGetAnwendungsCode(string Block4)
		{
			int Block4Part1 = 0;
			int Block4Part2 = 0;
			int Block4Part3 = 0;
			int Block4Part4 = 0;

			try
			{
				Block4Part2 = Convert.ToInt32(Block4[0].ToString() + Block4[1].ToString());

				Block4Part3 = Convert.ToInt32(Block4[2].ToString());

				Block4Part4 = Convert.ToInt32(Block4[3].ToString() + Block4[4].ToString() + Block4[5].ToString() + Block4[6].ToString());

				Block4Part1 = (Block4Part4 - (Block4Part2 * Block4Part3 * Block4Part3));

				return Block4Part1;
			}
			catch
			{
				return -1;
			}
		}

		/// <summary>
		/// Same formula as the application code, with -1 on failure.
		/// </summary>
		private static int LicenseGetGueltigBisVersion(string Block3)
		{
			int Block3Part1 = 0;
			int Block3Part2 = 0;
			int Block3Part3 = 0;
			int Block3Part4 = 0;

			try
			{
				Block3Part2 = Convert.ToInt32(Block3[0].ToString() + Block3[1].ToString());

				Block3Part3 = Convert.ToInt32(Block3[2].ToString());

				Block3Part4 = Convert.ToInt32(Block3[3].ToString() + Block3[4].ToString() + Block3[5].ToString() + Block3[6].ToString());

				Block3Part1 = (Block3Part4 - (Block3Part2 * Block3Part3 * Block3Part3));

				return Block3Part1;
			}
			catch
			{
				return -1;
			}
		}

		/// <summary>
		/// Same formula again; verityLicense requires the result to be at least the defined edition
		/// code.
		/// </summary>
		private static int LicenseGetEditionCode(string Block2)
		{
			int Block2Part1 = 0;
			int Block2Part2 = 0;
			int Block2Part3 = 0;
			int Block2Part4 = 0;
			
			try
			{
				Block2Part2 = Convert.ToInt32(Block2[0].ToString() + Block2[1].ToString());

				Block2Part3 = Convert.ToInt32(Block2[2].ToString());

				Block2Part4 = Convert.ToInt32(Block2[3].ToString() + Block2[4].ToString() + Block2[5].ToString() + Block2[6].ToString());

				Block2Part1 = (Block2Part4 - (Block2Part2 * Block2Part3 * Block2Part3));				

				return Block2Part1;				
			}
			catch
			{
				return -1;
			}
		}

		/// <summary>
		/// Uses a different multiplier from the other fields: the square of the block's second
		/// digit, times the first two digits. For 3150100 the parts are 31, second digit 1 and last
		/// four 0100, giving 100 - 31*1*1 = 69.
		/// </summary>
		private static int LicenseGetUserCount(string Block1)
		{
			int Block1Part1 = 0;
			int Block1Part2 = 0;
			int Block1Part3 = 0;

			try
			{
				Block1Part2 = Convert.ToInt32(Block1[0].ToString() + Block1[1].ToString());

				// Convert.ToInt32 on a char returns its character code, 48 for '0', so for any
				// digit this test is false and the else branch with the last four digits runs.
				if (Convert.ToInt32(Block1[2]) < 2)
				{
					Block1Part3 = Convert.ToInt32(Block1[2].ToString() + Block1[3].ToString() + Block1[4].ToString() + Block1[5].ToString() + Block1[6].ToString());

					Block1Part1 = (Block1Part3 - (Block1Part2 * Convert.ToInt32(Block1[1].ToString()) * Convert.ToInt32(Block1[1].ToString())));
					
					return Block1Part1;
				}
				else
				{
					Block1Part3 = Convert.ToInt32(Block1[3].ToString() + Block1[4].ToString() + Block1[5].ToString() + Block1[6].ToString());

					Block1Part1 = (Block1Part3 - (Block1Part2 * Convert.ToInt32(Block1[1].ToString()) * Convert.ToInt32(Block1[1].ToString())));

					return Block1Part1;
				}
			}
			catch
			{
				return -1;
			}
		}

		/// <summary>
		/// Returns the first two characters parsed as a number, the value that the previous block's
		/// digit sum must equal. A short or non-numeric block gives -1, which no digit sum can
		/// match.
		/// </summary>
		private static int Plausibilitätsprüfung(string Lizenzblock)
		{
			int PlausibilitätsCode = 0; // ersten beiden Ziffern als nummer

			try
			{
				PlausibilitätsCode = Convert.ToInt32(Lizenzblock[0].ToString() + Lizenzblock[1].ToString());

				return PlausibilitätsCode;
			}
			catch
			{
				return -1;
			}
		}

		/// <summary>
		/// Sums the decimal digits of the number, so 1220053 gives 13. The callers' Convert.ToInt32
		/// drops leading zeros first, which does not change the sum.
		/// </summary>
		private static int GetQuersumme(int iNumber)
		{
			string theNumber = iNumber.ToString();
			iNumber = 0;
			List<int> ListLicenseNumbers = new List<int>();

			foreach (Char LicenseChar in theNumber)
			{
				ListLicenseNumbers.Add(Convert.ToInt32(LicenseChar.ToString()));
			}

			foreach (int LicenseNumber in ListLicenseNumbers)
			{
				iNumber += LicenseNumber;
			}
			return iNumber;
		}

		/// <summary>
		/// Maps a digit to a letter for the offline checksum. Because Cryptor is always 0, the
		/// first letter of each pair is chosen, so the same input always gives the same output. A 0
		/// stays "0" because no case handles it.
		/// </summary>
		private static string getCharFromInt(int LicensenDigit)
		{
			try
			{
				string theCharInString = string.Empty;

				theCharInString = LicensenDigit.ToString();

				int Cryptor = 0;

				Cryptor = theGlobRandom.Next(0, 1);

				if (LicensenDigit == 1)
				{
					if (Cryptor == 0)
					{
						theCharInString = "A";
					}
					else
					{
						theCharInString = "U";
					}
				}

				if (LicensenDigit == 2)
				{
					if (Cryptor == 0)
					{
						theCharInString = "D";
					}
					else
					{
						theCharInString = "L";
					}
				}

				if (LicensenDigit == 3)
				{
					if (Cryptor == 0)
					{
						theCharInString = "G";
					}
					else
					{
						theCharInString = "B";
					}
				}

				if (LicensenDigit == 4)
				{
					if (Cryptor == 0)
					{
						theCharInString = "J";
					}
					else
					{
						theCharInString = "E";
					}
				}
				if (LicensenDigit == 5)
				{
					if (Cryptor == 0)
					{
						theCharInString = "X";
					}
					else
					{
						theCharInString = "Y";
					}
				}
				if (LicensenDigit == 6)
				{
					if (Cryptor == 0)
					{
						theCharInString = "H";
					}
					else
					{
						theCharInString = "Z";
					}
				}
				if (LicensenDigit == 7)
				{
					if (Cryptor == 0)
					{
						theCharInString = "W";
					}
					else
					{
						theCharInString = "Q";
					}
				}
				if (LicensenDigit == 8)
				{
					if (Cryptor == 0)
					{
						theCharInString = "K";
					}
					else
					{
						theCharInString = "F";
					}
				}
				if (LicensenDigit == 9)
				{
					if (Cryptor == 0)
					{
						theCharInString = "S";
					}
					else
					{
						theCharInString = "O";
					}
				}

				return theCharInString;
			}
			catch
			{
				return LicensenDigit.ToString();
			}
		}

		/// <summary>
		/// Char version of CharToInt with the same table; GetLicenseValues and CheckOfflineCheckSum
		/// call it directly, while verityLicense goes through MixedBlockToIntBlock and the string
		/// version.
		/// </summary>
		private static char CharToInt(char theChar)
		{
			try
			{
				char CharInInt = theChar;

				if (theChar == 'T' || theChar == 'C' || theChar == 'M' || theChar == 'V' || theChar == 'R' || theChar == 'P' || theChar == 'I')
				{
					CharInInt = '0';
				}

				if (theChar == 'A' || theChar == 'U')
				{
					CharInInt = '1';
				}

				if (theChar == 'D' || theChar == 'L')
				{
					CharInInt = '2';
				}


				if (theChar == 'G' || theChar == 'B')
				{
					CharInInt = '3';
				}

				if (theChar == 'J' || theChar == 'E')
				{
					CharInInt = '4';
				}

				if (theChar == 'X' || theChar == 'Y')
				{
					CharInInt = '5';
				}

				if (theChar == 'H' || theChar == 'Z')
				{
					CharInInt = '6';
				}

				if (theChar == 'W' || theChar == 'Q')
				{
					CharInInt = '7';
				}

				if (theChar == 'K' || theChar == 'F')
				{
					CharInInt = '8';
				}

				if (theChar == 'S' || theChar == 'o')
				{
					CharInInt = '9';
				}

				return CharInInt;
			}
			catch
			{
				return theChar;
			}
		}

		/// <summary>
		/// Returns the MD5 checksum only for keys that verityLicense accepts, and 1 is its only
		/// non-negative result; otherwise, or on an exception, it returns "0".
		/// </summary>
		public static string CheckOfflineCheckSum(string theLicense, LicenseObject theLicenseObject)
		{
			try
			{
				string Result = string.Empty;

				if (VerfyLicense.verityLicense(theLicense, theLicenseObject) >= 0)
				{
					string[] theLicenseBlocks = theLicense.Split('-');

					if (theLicenseBlocks.Count() == 6)
					{
						string Block1 = string.Empty;
						string Block2 = string.Empty;
						string Block3 = string.Empty;
						string Block4 = string.Empty;
						string Block5 = string.Empty;
						string Block6 = string.Empty;

						foreach (var LicenseBlockChar in theLicenseBlocks[0])
						{
							Block1 = Block1 + VerfyLicense.CharToInt(LicenseBlockChar);
						}

						foreach (var LicenseBlockChar in theLicenseBlocks[1])
						{
							Block2 = Block2 + VerfyLicense.CharToInt(LicenseBlockChar);
						}

						foreach (var LicenseBlockChar in theLicenseBlocks[2])
						{
							Block3 = Block3 + VerfyLicense.CharToInt(LicenseBlockChar);
						}

						foreach (var LicenseBlockChar in theLicenseBlocks[3])
						{
							Block4 = Block4 + VerfyLicense.CharToInt(LicenseBlockChar);
						}

						foreach (var LicenseBlockChar in theLicenseBlocks[4])
						{
							Block5 = Block5 + VerfyLicense.CharToInt(LicenseBlockChar);
						}

						foreach (var LicenseBlockChar in theLicenseBlocks[5])
						{
							Block6 = Block6 + VerfyLicense.CharToInt(LicenseBlockChar);
						}

						string JoinedNumbers;

						// Concatenates the blocks' digit sums in the fixed order 1, 2, 3, 4, 5, 6,
						// 5, 3, 1, 4, 2, 3; changing this order changes every checksum. If blocks
						// one and two have sums 13 and 5, the string starts "135".
						JoinedNumbers = GetQuersumme(Convert.ToInt32(Block1)).ToString() + GetQuersumme(Convert.ToInt32(Block2)).ToString() + GetQuersumme(Convert.ToInt32(Block3)).ToString() + GetQuersumme(Convert.ToInt32(Block4)).ToString() + GetQuersumme(Convert.ToInt32(Block5)).ToString() + GetQuersumme(Convert.ToInt32(Block6)).ToString() + GetQuersumme(Convert.ToInt32(Block5)).ToString() + GetQuersumme(Convert.ToInt32(Block3)).ToString() + GetQuersumme(Convert.ToInt32(Block1)).ToString() + GetQuersumme(Convert.ToInt32(Block4)).ToString() + GetQuersumme(Convert.ToInt32(Block2)).ToString() + GetQuersumme(Convert.ToInt32(Block3)).ToString();

						var OfflineCheck = JoinedNumbers.ToString();

						foreach (char Checkchar in OfflineCheck)
						{
							// Each decimal digit of the joined sums becomes one letter, so "135"
							// turns into "AGX".
							Result = Result + getCharFromInt(Convert.ToInt32(Checkchar.ToString()));
						}

						var md5 = System.Security.Cryptography.MD5.Create();

						// Hashes the letter string's bytes in Encoding.Default and writes the 16
						// hash bytes as 32 uppercase hex characters without separators.
						string hashString = BitConverter.ToString(md5.ComputeHash(System.Text.Encoding.Default.GetBytes(Result))).Replace("-", "");

						return hashString;
					}
					else
					{
						Result = "0";
					}
				}
				else
				{
					Result = "0";
				}

				return Result;
			}
			catch
			{
				return "0";
			}
		}
		#endregion
	}
}
