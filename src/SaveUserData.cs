/*
 * Keeps one saved player record and moves slot-machine credit and bet state between it and a
 * Slot's SlotCredits component. SaveMachine copies credits, bet-per-line index and total bet into
 * the record, and writes the table out when asked. LoadMachine pushes the saved values back,
 * clamps the index to the slot's min and max, and recomputes the total bet. SaveUserInfo holds
 * every value as a string, and its typed properties parse or format it on each access.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using DG.Tweening;
using norrivel;

public class SaveUserTable : XMLTable<int, SaveUserInfo>
{
	/// <summary>
	/// Every helper in this class reads the record stored under key 0.
	/// </summary>
	public static SaveUserInfo GetData()
	{
		return XMLTable<int, SaveUserInfo>.Instance.FindData(0);
	}
	
	/// <summary>
	/// A null slot gives 0 here and an empty string in the ToString helpers, rather than an
	/// exception.
	/// </summary>
	public static int TotalWon(Slot slot)
	{
		if (slot == null)
			return 0;
		
		return slot.refs.credits.lastWin;
	}
	
	public static string TotalWonToString(Slot slot)
	{
		if (slot == null)
			return string.Empty;

		int amount = slot.refs.credits.lastWin;

		return iUtil.ConvertIntToSlotString(amount);
	}
	
	public static string TotalCreditsToString(Slot slot)
	{
		if (slot == null)
			return string.Empty;

		int amount = slot.GetComponent<SlotCredits>().totalCreditsReadout();

		return iUtil.ConvertIntToSlotString(amount);
	}
	
	public static int TotalBet()
	{
		SaveUserInfo info = SaveUserTable.GetData();
		return info.TotalBet;
	}
	
	public static string TotalBetToString()
	{
		SaveUserInfo info = SaveUserTable.GetData();
		return iUtil.ConvertIntToSlotString(info.TotalBet);
	}
	
	/// <summary>
	/// Only a true bOverwriteFile writes the table to file; false just updates the in-memory record
	/// and logs.
	/// </summary>
	public static void SaveMachine(Slot slot, bool bOverwriteFile = true)
	{
		SlotCredits credits = slot.GetComponent<SlotCredits>();
		SaveUserInfo info = SaveUserTable.GetData();
		info.TotalCredits = credits.totalCredits();
		info.BetPerLineIndex = credits.betPerLineIndex;
		// An index at or above the count is only logged, not corrected; negative indexes are set to 0.
		if (info.BetPerLineIndex >= slot.betsPerLine.Count)
		{
			Debug.LogError("Your machine default bet per line index is greater than the actual bets per line");
		}
		else if (info.BetPerLineIndex < 0)
		{
			info.BetPerLineIndex = 0;
		}
		info.TotalBet = slot.GetComponent<SlotCredits>().totalBet();

		if (bOverwriteFile)
		{
			XMLTable<int, SaveUserInfo>.Instance.SaveData();
			Debug.LogWarning("[Norrivel] File SaveMachine:" + info.TotalCredits);
		}
		else
		{
			Debug.Log("[Norrivel] Udate SaveMachine:" + info.TotalCredits);
		}
	}

	/// <summary>
	/// Saved credits, default index and line count are assigned to SlotCredits before
	/// createBetPerLine runs, and the clamped index is assigned before updateBetPerLine.
	/// </summary>
	public static void LoadMachine(Slot slot)
	{
		SlotCredits credits = slot.GetComponent<SlotCredits>();
		SaveUserInfo info = SaveUserTable.GetData();
		credits.norrivel_credits = info.TotalCredits;
		credits.betPerLineDefaultIndex = info.BetPerLineIndex;
		slot = slot.GetComponent<Slot>();
		credits.linesPlayed = slot.lines.Count;
		credits.createBetPerLine();
		// Example: with betPerLineMax 5, a saved index of 7 becomes 5 in both the record and the
		// credits; with betPerLineMin 1, a saved 0 becomes 1.
		if (info.BetPerLineIndex > slot.betPerLineMax)
		{
			Debug.LogWarning("Reset bets per line");
			info.BetPerLineIndex = slot.betPerLineMax;
		}
		else if (info.BetPerLineIndex < slot.betPerLineMin)
		{
			Debug.LogWarning("Reset bets per line");
			info.BetPerLineIndex = slot.betPerLineMin;
		}
		credits.betPerLineIndex = info.BetPerLineIndex;
		credits.updateBetPerLine();

		// The recomputed total bet goes into the record, but the file is not written here.
		info.TotalBet = slot.GetComponent<SlotCredits>().totalBet();
	}
}


/// <summary>
/// Fields are kept as strings, and the typed properties below convert on every get and set;
/// int.Parse throws FormatException when a string is not a plain integer.
/// </summary>
public class SaveUserInfo
{
	// TEST
	public int index = 0;
	public int Debug_TotalShopTryCash = 0;
	public int Debug_TotalShopBuyCash = 0;
	public int Debug_TotalTryFreeCash = 0;
	public int Debug_TotalTouchRewardCoinSymbol = 0;
	public int Debug_TotalTryNormalSpin = 0;
	public int Debug_TotalTryFreeSpin = 0;
	public int Debug_TotalSpinButtonDown = 0;
	
	// Info
	public string id = string.Empty;
	public string pw = string.Empty;
	public string nickname = string.Empty;
	/// <summary>
	/// A new record starts with its level and credits taken from the GlobalUserDefine install
	/// values.
	/// </summary>
	public string level = GlobalUserDefine.InstallLevel;
	public string exp = "0";

	// STAR1
	public string total_credits = GlobalUserDefine.InstallBonus;
	public string betPerLineIndex = "1";
	public string totalBet = "0";
	public string collectTimer = "0";



	public string boosterLevel = "0";
	public string boosterCount = "0";
	public string curStage = "0";
	public string selectCharacter = "0";
	public string selectItem = "0";
	
	public string extension01 = "0";
	public string extension02 = "0";
	public string extension03 = "0";
	public string extension04 = "0";
	public string extension05 = "0";
	public string extension06 = "0";
	public string extension07 = "0";
	public string extension08 = "0";
	public string extension09 = "0";
	public string extension10 = "0";
	
	public int SelectCharacter
	{
		get { return int.Parse(selectCharacter); }
		set { selectCharacter = value.ToString();}
	}
	
	public long CollectTimer
	{
		get { return long.Parse(collectTimer); }
		set { collectTimer = value.ToString();}
	}
	
	public int TotalBet
	{
		get { return int.Parse(totalBet); }
		set { totalBet = value.ToString();}
	}
	
	public int BetPerLineIndex
	{
		get { return int.Parse(betPerLineIndex); }
		set { betPerLineIndex = value.ToString();}
	}
	
	/// <summary>
	/// Negative input, such as a sum that wrapped past int.MaxValue, is stored as int.MaxValue and
	/// an error is logged.
	/// </summary>
	public int TotalCredits
	{
		get { return int.Parse(total_credits); }
		set
		{
			if (value < 0)
			{
				value = int.MaxValue;
				Debug.LogError("TotalCredits Max");
			}
			total_credits = value.ToString();
		}
	}
	
	public string TotalCreditsToString
	{
		get { return iUtil.ConvertIntToSlotString(TotalCredits); }
	}
	
	public int Level
	{
		get { return int.Parse(level); }
		set { level = value.ToString();}
	}
	
	/// <summary>
	/// Level 7 gives "07", 123 gives "123", and 0 or below gives an empty string.
	/// </summary>
	public string LevelToString
	{
		get
		{
			if (Level <= 0)
				return string.Empty;
			return string.Format("{0:D2}", Level);
		}
	}
	
	public int CurExp
	{
		get { return int.Parse(exp); }
		set { exp = value.ToString();}
	}
	
	/// <summary>
	/// F1 on an int adds one decimal, so 42 shows as 42.0 with the current culture's separator.
	/// </summary>
	public string CurExpToString
	{
		get { return string.Format("{0:F1}", CurExp); }
	}
}
