/*
 * A wizard step where the user enters the inside and outside heights of a shower step. Heights are
 * stored in SettingsService in millimetres, with a negative value meaning unset, and are shown in
 * inches when IsImperial is set. Next runs CheckInside and then CheckOutside. Each of these sets
 * Sb1 flags on SettingsService as a side effect and returns "SUCCESS", a warning text, or "" when
 * the height lies beyond its top band. An empty result blocks the step with error details, while
 * any other mix of results leads to Continue, which saves the heights and moves on.
 */
using System;
using System.Threading.Tasks;
using BathCheck.Utilities;
using BathCheck.Resources;
using BathCheck.Services;
using BathCheck.Models;
using System.Runtime;
using CommunityToolkit.Mvvm.Input;
using CommunityToolkit.Mvvm.ComponentModel;
using SolvaNex.Toolkit.Core.Attributes;
using SolvaNex.Toolkit.Core.Extensions;

namespace BathCheck.ViewModels.Wizard.Shower
{
	[AnalyticsViewName("Wizard_Shower_Step")]
	public partial class ShowerStepViewModel : BaseViewModel
	{
		[ObservableProperty]
		private double? _outsideHeight;
		[ObservableProperty]
		private double? _insideHeight;
		[ObservableProperty]
		private string _errorType;
		[ObservableProperty]
		private string _errorValue;
		[ObservableProperty]
		private string _errorText;

		/// <summary>
		/// Calls RemoveShowerInstruction, the counterpart of the AddShowerInstruction call in
		/// Continue, before leaving the step.
		/// </summary>
		public override async Task Back()
		{
			RemoveShowerInstruction();
			await NavigationService.PopPageAsync();
		}

		/// <summary>
		/// Does the same as Back but navigates by route to the dimensions step instead of popping
		/// the page.
		/// </summary>
		public async Task WebBack()
		{
			RemoveShowerInstruction();
			await NavigationService.NavigateToPageAsync("wizard/shower-dimensions");
		}

		public override void Init(object initData)
		{
			base.Init(initData);

			// A negative stored value becomes null so the field shows empty; stored values are
			// millimetres and are converted below for imperial display.
			InsideHeight = SettingsService.ShowerStepInsideHeight < 0 ? (double?)null : SettingsService.ShowerStepInsideHeight;
			OutsideHeight = SettingsService.ShowerStepOutsideHeight < 0 ? (double?)null : SettingsService.ShowerStepOutsideHeight;
			if (SettingsService.IsImperial)
			{
				InsideHeight = InsideHeight?.ToInches();
				OutsideHeight = OutsideHeight?.ToInches();
			}
		}

		[RelayCommand]
		public async Task Next()
		{
			var message1 = CheckInside();
			var message2 = CheckOutside();

			// A null height also ends here, because every comparison with null is false and both
			// checks fall through to "". The inside result is tested first, so an inside failure
			// takes priority over an outside one.
			if (message2.IsNullOrEmpty() || message1.IsNullOrEmpty())
			{
				if (message1.IsNullOrEmpty())
				{
					if (SettingsService.IsImperial)
					{
						// The maximum comes from a resource string in millimetres and is parsed
						// and converted so it matches the unit the user typed in.
						ErrorValue = $"{double.Parse(AppText.ShowerStepInsideErrorValue).ToInches()} {AppText.Inches.ToLower()}";
					}
					else
					{
						ErrorValue = AppText.ShowerStepInsideErrorValue + " " + AppText.MillimetresUnit;
					}

					ErrorType = AppText.ShowerStepInsideErrorType;
					ErrorText = AppText.ShowerErrorMaximum;
				}
				else
				{
					// Only the outside check failed; this message carries no separate value or
					// type.
					ErrorValue = "";
					ErrorType = "";
					ErrorText = AppText.ShowerStepOutsideErrorText;
				}
				// Continue is not called here, so nothing is saved and the flags set by the checks
				// stay as last computed.
				ErrorMessage = "";
				HasError = true;
			}
			else if (message2 == "SUCCESS" && message1 == "SUCCESS")
			{
				ErrorMessage = "";
				await Continue();
			}
			else if (message2 == "SUCCESS" && message1 != "SUCCESS")
			{
				ErrorMessage = message1;
				await Continue();
			}
			else if (message2 != "SUCCESS" && message1 == "SUCCESS")
			{
				ErrorMessage = message2;
				await Continue();
			}
			else
			{
				// Both checks returned warnings, so the two texts are joined with a space.
				ErrorMessage = message1 + " " + message2;
				await Continue();
			}
		}

		[RelayCommand]
		public async Task Continue()
		{
			// Uses .Value on both heights. Coming from Next, both are non-null, since a null
			// height sends Next into the error branch.
			HasError = false;

			AddShowerInstruction();

			// Converts back to millimetres so SettingsService always holds metric values, whatever
			// the display unit.
			SettingsService.ShowerStepInsideHeight = SettingsService.IsImperial ? InsideHeight.Value.ToMillimetres() : InsideHeight.Value;
			SettingsService.ShowerStepOutsideHeight = SettingsService.IsImperial ? OutsideHeight.Value.ToMillimetres() : OutsideHeight.Value;

			await NavigationService.NavigateToPageAsync("wizard/shower-toilet");
		}

		/// <summary>
		/// Bands in millimetres: up to 125 sets no flag, up to 165 sets SBR100, up to 205 sets
		/// SBR150 and up to 265 sets SBR200; above 265 all flags are false. For example, 180 mm
		/// sets only SBR150 and returns message two.
		/// </summary>
		private string CheckInside()
		{
			double heightOne = 125;
			double heightTwo = 165;
			double heightThree = 205;
			double heightFour = 265;

			if (SettingsService.IsImperial)
			{
				heightOne = heightOne.ToInches();
				heightTwo = heightTwo.ToInches();
				heightThree = heightThree.ToInches();
				heightFour = heightFour.ToInches();
			}

			if (InsideHeight <= heightOne)
			{
				SettingsService.Sb1HasSBR100 = false;
				SettingsService.Sb1HasSBR150 = false;
				SettingsService.Sb1HasSBR200 = false;

				return "SUCCESS";
			}
			else if (InsideHeight <= heightTwo)
			{
				SettingsService.Sb1HasSBR100 = true;
				SettingsService.Sb1HasSBR150 = false;
				SettingsService.Sb1HasSBR200 = false;

				return AppText.ShowerStepInsideErrorMessageOne;
			}
			else if (InsideHeight <= heightThree)
			{
				SettingsService.Sb1HasSBR100 = false;
				SettingsService.Sb1HasSBR150 = true;
				SettingsService.Sb1HasSBR200 = false;

				return AppText.ShowerStepInsideErrorMessageTwo;
			}
			else if (InsideHeight <= heightFour)
			{
				SettingsService.Sb1HasSBR100 = false;
				SettingsService.Sb1HasSBR150 = false;
				SettingsService.Sb1HasSBR200 = true;

				return AppText.ShowerStepInsideErrorMessageThree;
			}
			else
			{
				SettingsService.Sb1HasSBR100 = false;
				SettingsService.Sb1HasSBR150 = false;
				SettingsService.Sb1HasSBR200 = false;

				return "";
			}
		}

		private string CheckOutside()
		{
			double outsideHeightOne = 235;
			double outsideHeightTwo = 290;
			double outsideHeightThree = 340;

			if (SettingsService.IsImperial)
			{
				outsideHeightOne = outsideHeightOne.ToInches();
				outsideHeightTwo = outsideHeightTwo.ToInches();
				outsideHeightThree = outsideHeightThree.ToInches();
			}

			// Rounds the inside height up to its band edge and adds the gap to the outside height.
			// For example, inside 110 mm gives 125 and a gap of 15, so outside 230 gives 245,
			// which sets SBR150x2 and returns message one.
			var height = GetHeightSettings();
			var distanceFromDoorToWall = height - InsideHeight;

			if (OutsideHeight + distanceFromDoorToWall <= outsideHeightOne)
			{
				SettingsService.Sb1HasSBR150x2 = false;
				SettingsService.Sb1HasSBR200x2 = false;

				return "SUCCESS";
			}
			else if (OutsideHeight + distanceFromDoorToWall <= outsideHeightTwo)
			{
				SettingsService.Sb1HasSBR150x2 = true;
				SettingsService.Sb1HasSBR200x2 = false;

				return AppText.ShowerStepOutsideErrorMessageOne;
			}
			else if (OutsideHeight + distanceFromDoorToWall <= outsideHeightThree)
			{
				SettingsService.Sb1HasSBR150x2 = false;
				SettingsService.Sb1HasSBR200x2 = true;

				return AppText.ShowerStepOutsideErrorMessageTwo;
			}
			else
			{
				SettingsService.Sb1HasSBR150x2 = false;
				SettingsService.Sb1HasSBR200x2 = false;

				return "";
			}
		}

		/// <summary>
		/// Returns the smallest threshold that is at least InsideHeight. For heights above 265 or
		/// null it returns 0, and CheckInside returns "" for those same inputs.
		/// </summary>
		private double GetHeightSettings()
		{
			double heightOne = 105;
			double heightTwo = 125;
			double heightThree = 145;
			double heightFour = 165;
			double heightFive = 195;
			double heightSix = 205;
			double heightSeven = 245;
			double heightEight = 265;

			if (SettingsService.IsImperial)
			{
				heightOne = heightOne.ToInches();
				heightTwo = heightTwo.ToInches();
				heightThree = heightThree.ToInches();
				heightFour = heightFour.ToInches();
				heightFive = heightFive.ToInches();
				heightSix = heightSix.ToInches();
				heightSeven = heightSeven.ToInches();
				heightEight = heightEight.ToInches();
			}

			if (InsideHeight <= heightOne)
			{
				return heightOne;
			}
			else if (InsideHeight <= heightTwo)
			{
				return heightTwo;
			}
			else if (InsideHeight <= heightThree)
			{
				return heightThree;
			}
			else if (InsideHeight <= heightFour)
			{
				return heightFour;
			}
			else if (InsideHeight <= heightFive)
			{
				return heightFive;
			}
			else if (InsideHeight <= heightSix)
			{
				return heightSix;
			}
			else if (InsideHeight <= heightSeven)
			{
				return heightSeven;
			}
			else if (InsideHeight <= heightEight)
			{
				return heightEight;
			}

			return 0;
		}
	}
}
