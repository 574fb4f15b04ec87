/*
 * Tracks player level and experience against a per-level table. SetAccumExp turns the last total
 * bet into earned exp and animates a pending counter, which GetCurExp adds to the saved value.
 * When the tween completes, the gain is committed, capped at the next level's threshold.
 */
using UnityEngine;
using DG.Tweening;
using norrivel;

namespace norrivel
{
	public class LevelTable : XMLTable<int, Level_Info>
	{
		public static int MaxLevel = int.Parse(GlobalUserDefine.InstallMaxLevel);

		public static bool IsMaxLevel()
		{
			SaveUserInfo info = SaveUserTable.GetData();
			if (info != null && info.Level >= MaxLevel) return true;

			return false;
		}

		public static int GetNextExp()
		{
			// Returns -2 at max level and -1 for a missing record or a negative level; otherwise
			// it returns the next level's NextExp.
			if (LevelTable.IsMaxLevel()) return -2;
			SaveUserInfo info = SaveUserTable.GetData();
			if (info == null || info.Level < 0)
			{
				Debug.LogError("Out of Bound LevelTable");
				return -1;
			}

			return XMLTable<int, Level_Info>.Instance.FindData(info.Level + 1).NextExp;
		}

		
		private static Tweener expTween = null;
		private static int countingQueue = 0;
		private static int queue = 0;
		public static int GetCurExp()
		{
			SaveUserInfo info = SaveUserTable.GetData();
			return info.CurExp + countingQueue;
		}

		public static void SetAccumExp()
		{
			if (LevelTable.IsMaxLevel()) return;
			
			// 만약 딜레이 tween중이면 완료시킨다.(혹시 몰라서..)
			if (expTween != null && expTween.IsActive())
				expTween.Complete();

			SaveUserInfo info = SaveUserTable.GetData();
			if (info == null) return;
			int earn = (int) (info.TotalBet * GlobalUserDefine.AccelExp);
			float saveDelay = 1f;
			if (GlobalUserDefine.s_DoubleExp > 0)
			{
				GlobalUserDefine.s_DoubleExp -= 1;
				earn = earn * 2;
				saveDelay = 2f;
			}
			// Because queue is overwritten here, any running tween is completed first, so its
			// OnComplete commits the previous queue to CurExp.
			queue = earn;
			
			// Clamping between 1 and 1 always yields 1, so the tween runs for saveDelay seconds:
			// 1, or 2 when double exp was used.
			float tween = Mathf.Clamp(earn*0.5f, 1f, 1f) * saveDelay;
			expTween = DOTween.To(()=> countingQueue, x => countingQueue = x, earn, tween).OnComplete(completedExpTween).SetDelay(1.6f);
			if (info.CurExp + earn >= LevelTable.GetNextExp())
			{
				GlobalUserDefine.LevelUpMode = true;
			}
			
			Debug.LogWarning("[LOG] Exp Amount:" + queue);
		}

		static void completedExpTween()
		{
			SaveUserInfo info = SaveUserTable.GetData();
			info.CurExp += queue;
			// The gain is capped at the threshold: if the next level needs 1000 and CurExp reaches
			// 1050, 1000 is stored.
			if (info.CurExp >= LevelTable.GetNextExp())
			{
				info.CurExp = LevelTable.GetNextExp();
			}
			
			queue = 0;
			countingQueue = 0;
		}

	}

	public class Level_Info
	{
		public int level = 0;
		public string next_exp = "0";
		public string reward = "0";
		public string maxbet = "0";
		
		public int NextExp { get { return int.Parse(next_exp); } }
		public int Reward { get { return int.Parse(reward); } }
		public int Maxbet { get { return int.Parse(maxbet); } }
	}

}
