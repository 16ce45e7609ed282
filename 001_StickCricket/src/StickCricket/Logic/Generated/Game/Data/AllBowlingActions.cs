/*
 * Builds a fixed table of 32 BowlingAction entries, keyed 0 to 31, in a static constructor that
 * runs once, before the first use of the class. Each entry is filled the same way. A new
 * BowlingAction gets a strike zone, a ball type and four timing values. Next it gets a vertical
 * curve (BallYCurve) and a sideways curve (BallXLine), each built from a fresh array of Unity
 * Keyframe structs. Last come the hit side and two dismissal flags, and the entry is added under a
 * key equal to its id. Every dictionaryN local is the same Dictionary object as dictionary, so all
 * Add calls fill one table. That table reaches the public field only after the last Add.
 */
using StickCricket.Logic.Game.Batting;
using StickCricket.Logic.Game.Data;
using StickCricket.Logic.Generated.Game.Data;
using StickCricket.Logic.Utility;
using UnityEngine;

namespace StickCricket.Logic.Generated.Game.Data
{
	/// <summary>
	/// There is no lookup method here. Callers index BowlingActions directly with a key from 0 to
	/// 31. Any other key makes the indexer throw KeyNotFoundException, while TryGetValue returns
	/// false instead.
	/// </summary>
	public static class AllBowlingActions
	{
		/// <summary>
		/// readonly fixes only the reference, which is set once at the end of the static
		/// constructor. The Dictionary it points to still accepts Add, Remove and indexer writes
		/// through the normal Dictionary API.
		/// </summary>
		public static readonly System.Collections.Generic.Dictionary<int, BowlingAction> BowlingActions;

		/// <summary>
		/// Runs once, before the first use of BowlingActions. Any exception here, such as
		/// ArgumentException from Add on a repeated key, shows up as TypeInitializationException on
		/// every later use of the class. So a new block must use a key no other block uses.
		/// </summary>
		static AllBowlingActions()
		{
			// Filled through this local and published only by the last statement. Dictionary is a
			// reference type, so dictionary2 to dictionary32 are this same object under new names,
			// not copies.
			System.Collections.Generic.Dictionary<int, BowlingAction> dictionary = new System.Collections.Generic.Dictionary<int, BowlingAction>();
			// Entry 0 is a fast ball into the lower-left zone. In all 32 entries the key given to
			// Add equals the id given to the BowlingAction constructor, and the keys run 0 to 31
			// without gaps.
			int key = 0;
			// actionData is rebound to a new BowlingAction at the start of every block. Entries
			// already added keep the values they had when Add ran.
			BowlingAction actionData = new BowlingAction(0, "BowlAction_3022_Fast_Left_Low_Fulltoss");
			// Across the table, CanHitLeft is true exactly for the LowerLeft, MidLeft and
			// UpperLeft entries, and CanHitRight exactly for the LowerRight and MidRight entries.
			// Both are set near the end of each block.
			actionData.BattingStrikeZone = BattingStrikeZone.LowerLeft;
			// Keys 0 to 13 (BallType Fast, InSwing and OutSwing) all share the four timing values
			// set next.
			actionData.BallType = BallType.Fast;
			// Fast timing set: window 0.2916667, perfect 0.5, bat 0.75, stumps 0.8333333. In every
			// entry the order is window < perfect < bat < stumps.
			actionData.BallWindowTime = 0.2916667f;
			// Bat falls 0.25 after perfect in all three timing sets (0.75 - 0.5 here, 1 - 0.75 for
			// medium, 1.208333 - 0.9583333 for slow).
			actionData.BallBatTime = 0.75f;
			// Stumps trails bat by only 0.8333333 - 0.75 = 0.0833333 in this set, against 0.25 for
			// medium and 0.208334 for slow.
			actionData.BallStumpsTime = 0.8333333f;
			// Perfect comes 0.5 - 0.2916667 = 0.2083333 after the window value here. The slow set
			// has the same gap, and the medium set has 0.25.
			actionData.BallPerfectTime = 0.5f;
			// This local is read only by the BallYCurve assignment below. Every block declares its
			// own fresh pair of such locals.
			BowlingAction bowlingAction = actionData;
			// Keyframe arguments are time, value, inTangent, outTangent, inWeight, outWeight. This
			// vertical curve starts at 0.9986 at time 0.0013 and is 0.3004 at 0.5009. It reaches
			// its low of -0.0039 at 0.5998, where the tangent breaks from -3.06 to +2.68, and ends
			// at 0.5547 at time 1.
			Keyframe[] keyframes = new Keyframe[4]
			{
				new Keyframe(0.001328209f, 0.9986339f, 0f, 0.08980304f, 0.3333333f, 0.08980304f)
				{
					// In Unity's Keyframe convention, WeightedMode.None means inWeight and
					// outWeight are not applied. Under that rule only the times, values and
					// tangents shape the curve. Every keyframe in this file sets None.
					weightedMode = WeightedMode.None
				},
				new Keyframe(0.5009479f, 0.3004066f, -3.023078f, -3.141296f, 0.04711689f, -3.141296f)
				{
					weightedMode = WeightedMode.None
				},
				new Keyframe(0.5998484f, -0.003867038f, -3.064444f, 2.681566f, 0.1825115f, 2.681566f)
				{
					weightedMode = WeightedMode.None
				},
				new Keyframe(1f, 0.5546608f, 0.2552103f, 0f, 0.1274921f, 0f)
				{
					weightedMode = WeightedMode.None
				}
			};
			// The same ClampForever mode is passed for both before the first key and after the
			// last. Each curve gets its own new Keyframe array, so editing one entry's keys never
			// alters another entry, even where the numbers match.
			bowlingAction.BallYCurve = new StickCricket.Logic.Utility.AnimationCurve(keyframes, WrapMode.ClampForever, WrapMode.ClampForever);
			BowlingAction bowlingAction2 = actionData;
			Keyframe[] keyframes2 = new Keyframe[2]
			{
				new Keyframe(0f, 0f, 1f, 0.5f, 0.3333333f, 0.5f)
				{
					// The outer tangents (1 on the first key's in side and the last key's out
					// side) lie outside the keyed span. Keys 0, 2, 4, 6, 14, 16, 18, 19 and 22
					// carry this exact line.
					weightedMode = WeightedMode.None
				},
				new Keyframe(1f, 0.5f, 0.5f, 1f, 0.3333333f, 1f)
				{
					weightedMode = WeightedMode.None
				}
			};
			bowlingAction2.BallXLine = new StickCricket.Logic.Utility.AnimationCurve(keyframes2, WrapMode.ClampForever, WrapMode.ClampForever);
			// CanHitLeft and CanHitRight are never both true, and never both false, in any entry.
			actionData.CanHitLeft = true;
			actionData.CanHitRight = false;
			// The two dismissal flags are equal to each other in all 32 entries. They are true
			// only in keys 0, 2, 7, 10, 14, 19, 20, 24 and 28, all of which are left-zone entries.
			actionData.LeaveShotDismissal = true;
			actionData.WrongShotDismissal = true;
			// Add, unlike the indexer setter, throws on a key that is already present. A reused
			// key therefore fails during type initialisation instead of silently replacing an
			// earlier entry.
			dictionary.Add(key, actionData);
			System.Collections.Generic.Dictionary<int, BowlingAction> dictionary2 = dictionary;
			int key2 = 1;
			// Key 1 mirrors key 0 into the lower-right zone. It has the same timings and the same
			// four vertical keys, but a falling sideways line, and both dismissal flags are false.
			actionData = new BowlingAction(1, "BowlAction_3032_Fast_Right_Low_Fulltoss");
			actionData.BattingStrikeZone = BattingStrikeZone.LowerRight;
			actionData.BallType = BallType.Fast;
			actionData.BallWindowTime = 0.2916667f;
			actionData.BallBatTime = 0.75f;
			actionData.BallStumpsTime = 0.8333333f;
			actionData.BallPerfectTime = 0.5f;
			BowlingAction bowlingAction3 = actionData;
			// Value for value the same keys as entry 0's vertical curve, held in a separate array.
			Keyframe[] keyframes3 = new Keyframe[4]
			{
				new Keyframe(0.001328209f, 0.9986339f, 0f, 0.08980304f, 0.3333333f, 0.08980304f)
				{
					weightedMode = WeightedMode.None
				},
				new Keyframe(0.5009479f, 0.3004066f, -3.023078f, -3.141296f, 0.04711689f, -3.141296f)
				{
					weightedMode = WeightedMode.None
				},
				new Keyframe(0.5998484f, -0.003867038f, -3.064444f, 2.681566f, 0.1825115f, 2.681566f)
				{
					weightedMode = WeightedMode.None
				},
				new Keyframe(1f, 0.5546608f, 0.2552103f, 0f, 0.1274921f, 0f)
				{
					weightedMode = WeightedMode.None
				}
			};
			bowlingAction3.BallYCurve = new StickCricket.Logic.Utility.AnimationCurve(keyframes3, WrapMode.ClampForever, WrapMode.ClampForever);
			BowlingAction bowlingAction4 = actionData;
			// The right-zone line has both keys and every tangent equal to -1, running from 0 at t
			// = 0 to -1 at t = 1. Under Hermite interpolation that is x = -t, e.g. -0.5 at t =
			// 0.5. Its size at t = 1 is twice the left line's 0.5.
			Keyframe[] keyframes4 = new Keyframe[2]
			{
				new Keyframe(0f, 0f, -1f, -1f, 0.3333333f, -1f)
				{
					weightedMode = WeightedMode.None
				},
				new Keyframe(1f, -1f, -1f, -1f, 0.3333333f, -1f)
				{
					weightedMode = WeightedMode.None
				}
			};
			bowlingAction4.BallXLine = new StickCricket.Logic.Utility.AnimationCurve(keyframes4, WrapMode.ClampForever, WrapMode.ClampForever);
			// Only CanHitRight is true, with both dismissal flags false. All 13 right-zone entries
			// follow this pattern: keys 1, 3, 5, 11, 13, 15, 17, 21, 23, 25, 27, 29 and 31.
			actionData.CanHitLeft = false;
			actionData.CanHitRight = true;
			actionData.LeaveShotDismissal = false;
			actionData.WrongShotDismissal = false;
			// Adds into the same Dictionary as dictionary.Add would, since dictionary2 holds the
			// same reference.
			dictionary2.Add(key2, actionData);
			System.Collections.Generic.Dictionary<int, BowlingAction> dictionary3 = dictionary;
			int key3 = 2;
			// Key 2 is fast and lower-left, with a different vertical curve from key 0 and the
			// same straight left line.
			actionData = new BowlingAction(2, "BowlAction_3122_Fast_Left_Full");
			actionData.BattingStrikeZone = BattingStrikeZone.LowerLeft;
			actionData.BallType = BallType.Fast;
			actionData.BallWindowTime = 0.2916667f;
			actionData.BallBatTime = 0.75f;
			actionData.BallStumpsTime = 0.8333333f;
			actionData.BallPerfectTime = 0.5f;
			BowlingAction bowlingAction5 = actionData;
			// Falls from 0.9986 to about 0.00001 at time 0.3889, where the tangent jumps from
			// -2.99 to +1.48. It then climbs through 0.1686 at 0.5009 to 1 at time 1. Compared
			// with key 0, the low point is earlier (0.3889 vs 0.5998) and the end value is 1
			// rather than 0.5547.
			Keyframe[] keyframes5 = new Keyframe[4]
			{
				new Keyframe(0.001328209f, 0.9986339f, 0f, -1.451114f, 0.3333333f, -1.451114f)
				{
					weightedMode = WeightedMode.None
				},
				new Keyframe(0.3889365f, 1.151161E-05f, -2.992429f, 1.480816f, 0.04889504f, 1.480816f)
				{
					weightedMode = WeightedMode.None
				},
				new Keyframe(0.5009156f, 0.168559f, 1.600975f, 1.643139f, 0.3483927f, 1.643139f)
				{
					weightedMode = WeightedMode.None
				},
				new Keyframe(1f, 1f, 1.535649f, 0f, 0.08937883f, 0f)
				{
					weightedMode = WeightedMode.None
				}
			};
			// Keys 3, 7 and 10 reuse these four vertical keys without change. Key 11 reuses them
			// with different middle keys.
			bowlingAction5.BallYCurve = new StickCricket.Logic.Utility.AnimationCurve(keyframes5, WrapMode.ClampForever, WrapMode.ClampForever);
			BowlingAction bowlingAction6 = actionData;
			Keyframe[] keyframes6 = new Keyframe[2]
			{
				new Keyframe(0f, 0f, 1f, 0.5f, 0.3333333f, 0.5f)
				{
					weightedMode = WeightedMode.None
				},
				new Keyframe(1f, 0.5f, 0.5f, 1f, 0.3333333f, 1f)
				{
					weightedMode = WeightedMode.None
				}
			};
			bowlingAction6.BallXLine = new StickCricket.Logic.Utility.AnimationCurve(keyframes6, WrapMode.ClampForever, WrapMode.ClampForever);
			actionData.CanHitLeft = true;
			actionData.CanHitRight = false;
			// Key 2 is a LowerLeft entry. All eight LowerLeft entries (0, 2, 7, 10, 14, 20, 24,
			// 28) set both dismissal flags true.
			actionData.LeaveShotDismissal = true;
			actionData.WrongShotDismissal = true;
			dictionary3.Add(key3, actionData);
			System.Collections.Generic.Dictionary<int, BowlingAction> dictionary4 = dictionary;
			int key4 = 3;
			// Key 3 pairs with key 2 the way key 1 pairs with key 0: identical vertical keys, the
			// falling right line, and only CanHitRight set.
			actionData = new BowlingAction(3, "BowlAction_3132_Fast_Right_Full");
			actionData.BattingStrikeZone = BattingStrikeZone.LowerRight;
			actionData.BallType = BallType.Fast;
			actionData.BallWindowTime = 0.2916667f;
			actionData.BallBatTime = 0.75f;
			actionData.BallStumpsTime = 0.8333333f;
			actionData.BallPerfectTime = 0.5f;
			BowlingAction bowlingAction7 = actionData;
			// A copy of key 2's vertical keys, in a new array.
			Keyframe[] keyframes7 = new Keyframe[4]
			{
				new Keyframe(0.001328209f, 0.9986339f, 0f, -1.451114f, 0.3333333f, -1.451114f)
				{
					weightedMode = WeightedMode.None
				},
				new Keyframe(0.3889365f, 1.151161E-05f, -2.992429f, 1.480816f, 0.04889504f, 1.480816f)
				{
					weightedMode = WeightedMode.None
				},
				new Keyframe(0.5009156f, 0.168559f, 1.600975f, 1.643139f, 0.3483927f, 1.643139f)
				{
					weightedMode = WeightedMode.None
				},
				new Keyframe(1f, 1f, 1.535649f, 0f, 0.08937883f, 0f)
				{
					weightedMode = WeightedMode.None
				}
			};
			bowlingAction7.BallYCurve = new StickCricket.Logic.Utility.AnimationCurve(keyframes7, WrapMode.ClampForever, WrapMode.ClampForever);
			BowlingAction bowlingAction8 = actionData;
			// The same -1 right line as key 1.
			Keyframe[] keyframes8 = new Keyframe[2]
			{
				new Keyframe(0f, 0f, -1f, -1f, 0.3333333f, -1f)
				{
					weightedMode = WeightedMode.None
				},
				new Keyframe(1f, -1f, -1f, -1f, 0.3333333f, -1f)
				{
					weightedMode = WeightedMode.None
				}
			};
			bowlingAction8.BallXLine = new StickCricket.Logic.Utility.AnimationCurve(keyframes8, WrapMode.ClampForever, WrapMode.ClampForever);
			actionData.CanHitLeft = false;
			actionData.CanHitRight = true;
			actionData.LeaveShotDismissal = false;
			actionData.WrongShotDismissal = false;
			dictionary4.Add(key4, actionData);
			System.Collections.Generic.Dictionary<int, BowlingAction> dictionary5 = dictionary;
			int key5 = 4;
			// Key 4 is fast and mid-left. Unlike the fast lower-left entries, it leaves both
			// dismissal flags false.
			actionData = new BowlingAction(4, "BowlAction_3222_Fast_Left_Mid");
			actionData.BattingStrikeZone = BattingStrikeZone.MidLeft;
			actionData.BallType = BallType.Fast;
			actionData.BallWindowTime = 0.2916667f;
			actionData.BallBatTime = 0.75f;
			actionData.BallStumpsTime = 0.8333333f;
			actionData.BallPerfectTime = 0.5f;
			BowlingAction bowlingAction9 = actionData;
			// Starts at exactly 1 at time 0 with tangent -3.10 and touches 0.0011 at 0.2739, where
			// the tangent turns from -3.79 to +3.48. It reaches 0.6079 at 0.5009 and ends at 0.75.
			// Near t = 0.5 it sits higher than keys 0 and 2 (0.6079 vs 0.3004 and 0.1686).
			Keyframe[] keyframes9 = new Keyframe[4]
			{
				new Keyframe(0f, 1f, -3.097444f, -3.097444f, 0.3333333f, -3.097444f)
				{
					weightedMode = WeightedMode.None
				},
				new Keyframe(0.2738663f, 0.001119833f, -3.785606f, 3.475057f, 0.05621188f, 3.475057f)
				{
					weightedMode = WeightedMode.None
				},
				new Keyframe(0.5009133f, 0.607934f, 1.751908f, 1.751908f, 0.3333333f, 1.751908f)
				{
					weightedMode = WeightedMode.None
				},
				new Keyframe(1f, 0.75f, -1.124322f, -1.124322f, 0.07574749f, -1.124322f)
				{
					weightedMode = WeightedMode.None
				}
			};
			// Keys 5, 8, 12 and 13 reuse these vertical keys exactly.
			bowlingAction9.BallYCurve = new StickCricket.Logic.Utility.AnimationCurve(keyframes9, WrapMode.ClampForever, WrapMode.ClampForever);
			BowlingAction bowlingAction10 = actionData;
			Keyframe[] keyframes10 = new Keyframe[2]
			{
				new Keyframe(0f, 0f, 1f, 0.5f, 0.3333333f, 0.5f)
				{
					weightedMode = WeightedMode.None
				},
				new Keyframe(1f, 0.5f, 0.5f, 1f, 0.3333333f, 1f)
				{
					weightedMode = WeightedMode.None
				}
			};
			bowlingAction10.BallXLine = new StickCricket.Logic.Utility.AnimationCurve(keyframes10, WrapMode.ClampForever, WrapMode.ClampForever);
			actionData.CanHitLeft = true;
			actionData.CanHitRight = false;
			// Both flags are false: a mid-left fast ball does not take the dismissal path that the
			// lower-left ones do.
			actionData.LeaveShotDismissal = false;
			actionData.WrongShotDismissal = false;
			dictionary5.Add(key5, actionData);
			System.Collections.Generic.Dictionary<int, BowlingAction> dictionary6 = dictionary;
			int key6 = 5;
			// Key 5 is the mid-right partner of key 4, with the same vertical keys and the -1
			// right line.
			actionData = new BowlingAction(5, "BowlAction_3232_Fast_Right_Mid");
			actionData.BattingStrikeZone = BattingStrikeZone.MidRight;
			actionData.BallType = BallType.Fast;
			actionData.BallWindowTime = 0.2916667f;
			actionData.BallBatTime = 0.75f;
			actionData.BallStumpsTime = 0.8333333f;
			actionData.BallPerfectTime = 0.5f;
			BowlingAction bowlingAction11 = actionData;
			Keyframe[] keyframes11 = new Keyframe[4]
			{
				new Keyframe(0f, 1f, -3.097444f, -3.097444f, 0.3333333f, -3.097444f)
				{
					weightedMode = WeightedMode.None
				},
				new Keyframe(0.2738663f, 0.001119833f, -3.785606f, 3.475057f, 0.05621188f, 3.475057f)
				{
					weightedMode = WeightedMode.None
				},
				new Keyframe(0.5009133f, 0.607934f, 1.751908f, 1.751908f, 0.3333333f, 1.751908f)
				{
					weightedMode = WeightedMode.None
				},
				new Keyframe(1f, 0.75f, -1.124322f, -1.124322f, 0.07574749f, -1.124322f)
				{
					weightedMode = WeightedMode.None
				}
			};
			bowlingAction11.BallYCurve = new StickCricket.Logic.Utility.AnimationCurve(keyframes11, WrapMode.ClampForever, WrapMode.ClampForever);
			BowlingAction bowlingAction12 = actionData;
			Keyframe[] keyframes12 = new Keyframe[2]
			{
				new Keyframe(0f, 0f, -1f, -1f, 0.3333333f, -1f)
				{
					weightedMode = WeightedMode.None
				},
				new Keyframe(1f, -1f, -1f, -1f, 0.3333333f, -1f)
				{
					weightedMode = WeightedMode.None
				}
			};
			bowlingAction12.BallXLine = new StickCricket.Logic.Utility.AnimationCurve(keyframes12, WrapMode.ClampForever, WrapMode.ClampForever);
			actionData.CanHitLeft = false;
			actionData.CanHitRight = true;
			actionData.LeaveShotDismissal = false;
			actionData.WrongShotDismissal = false;
			dictionary6.Add(key6, actionData);
			System.Collections.Generic.Dictionary<int, BowlingAction> dictionary7 = dictionary;
			int key7 = 6;
			// Key 6 is fast into UpperLeft. Keys 6, 9 and 18 are the only UpperLeft entries, and
			// none of them has a right-zone partner.
			actionData = new BowlingAction(6, "BowlAction_3322_Fast_Left_Bouncer");
			actionData.BattingStrikeZone = BattingStrikeZone.UpperLeft;
			actionData.BallType = BallType.Fast;
			actionData.BallWindowTime = 0.2916667f;
			actionData.BallBatTime = 0.75f;
			actionData.BallStumpsTime = 0.8333333f;
			actionData.BallPerfectTime = 0.5f;
			BowlingAction bowlingAction13 = actionData;
			// Drops from 0.9981 to 0.0002 by time 0.2217, the earliest low point in the fast set,
			// and the tangent flips from -4.45 to +3.12. It then reaches 0.8 at time 0.5 and 1 at
			// time 1.
			Keyframe[] keyframes13 = new Keyframe[4]
			{
				new Keyframe(0f, 0.9981232f, -4.508631f, -4.508631f, 0.3333333f, -4.508631f)
				{
					weightedMode = WeightedMode.None
				},
				new Keyframe(0.2216736f, 0.0001831055f, -4.452231f, 3.115946f, 0.06779815f, 3.115946f)
				{
					weightedMode = WeightedMode.None
				},
				new Keyframe(0.5f, 0.8f, 2.051989f, 2.051989f, 0.06980989f, 2.051989f)
				{
					weightedMode = WeightedMode.None
				},
				new Keyframe(1f, 1f, -1.234588f, -1.234588f, 0.07840526f, -1.234588f)
				{
					weightedMode = WeightedMode.None
				}
			};
			bowlingAction13.BallYCurve = new StickCricket.Logic.Utility.AnimationCurve(keyframes13, WrapMode.ClampForever, WrapMode.ClampForever);
			BowlingAction bowlingAction14 = actionData;
			Keyframe[] keyframes14 = new Keyframe[2]
			{
				new Keyframe(0f, 0f, 1f, 0.5f, 0.3333333f, 0.5f)
				{
					weightedMode = WeightedMode.None
				},
				new Keyframe(1f, 0.5f, 0.5f, 1f, 0.3333333f, 1f)
				{
					weightedMode = WeightedMode.None
				}
			};
			bowlingAction14.BallXLine = new StickCricket.Logic.Utility.AnimationCurve(keyframes14, WrapMode.ClampForever, WrapMode.ClampForever);
			// Left-only hitting with no dismissal flags, the same as key 4.
			actionData.CanHitLeft = true;
			actionData.CanHitRight = false;
			actionData.LeaveShotDismissal = false;
			actionData.WrongShotDismissal = false;
			dictionary7.Add(key7, actionData);
			System.Collections.Generic.Dictionary<int, BowlingAction> dictionary8 = dictionary;
			int key8 = 7;
			// Key 7 is the first swing entry. It is BallType.InSwing with the fast timings and the
			// same vertical keys as key 2; only the sideways curve differs.
			actionData = new BowlingAction(7, "BowlAction_3121_Fast_Inswing_Left_Full");
			actionData.BattingStrikeZone = BattingStrikeZone.LowerLeft;
			actionData.BallType = BallType.InSwing;
			actionData.BallWindowTime = 0.2916667f;
			actionData.BallBatTime = 0.75f;
			actionData.BallStumpsTime = 0.8333333f;
			actionData.BallPerfectTime = 0.5f;
			BowlingAction bowlingAction15 = actionData;
			Keyframe[] keyframes15 = new Keyframe[4]
			{
				new Keyframe(0.001328209f, 0.9986339f, 0f, -1.451114f, 0.3333333f, -1.451114f)
				{
					weightedMode = WeightedMode.None
				},
				new Keyframe(0.3889365f, 1.151161E-05f, -2.992429f, 1.480816f, 0.04889504f, 1.480816f)
				{
					weightedMode = WeightedMode.None
				},
				new Keyframe(0.5009156f, 0.168559f, 1.600975f, 1.643139f, 0.3483927f, 1.643139f)
				{
					weightedMode = WeightedMode.None
				},
				new Keyframe(1f, 1f, 1.535649f, 0f, 0.08937883f, 0f)
				{
					weightedMode = WeightedMode.None
				}
			};
			bowlingAction15.BallYCurve = new StickCricket.Logic.Utility.AnimationCurve(keyframes15, WrapMode.ClampForever, WrapMode.ClampForever);
			BowlingAction bowlingAction16 = actionData;
			// A three-key sideways curve in place of a two-key line: 0 at time 0, 0.1889 at 0.5
			// and 1.7928 at 0.9982. The start tangent is slightly negative (-0.57). The second
			// half moves about 1.60 against 0.19 in the first, and the tangents steepen (2.38,
			// then 3.65).
			Keyframe[] keyframes16 = new Keyframe[3]
			{
				new Keyframe(0f, 0f, -0.5718392f, -0.5718392f, 0.3333333f, -0.5718392f)
				{
					weightedMode = WeightedMode.None
				},
				new Keyframe(0.5f, 0.1889343f, 2.377864f, 2.377864f, 0.3333333f, 2.377864f)
				{
					weightedMode = WeightedMode.None
				},
				new Keyframe(0.9981736f, 1.792805f, 3.646514f, 3.646514f, 0.1004568f, 3.646514f)
				{
					weightedMode = WeightedMode.None
				}
			};
			bowlingAction16.BallXLine = new StickCricket.Logic.Utility.AnimationCurve(keyframes16, WrapMode.ClampForever, WrapMode.ClampForever);
			actionData.CanHitLeft = true;
			actionData.CanHitRight = false;
			// Swing does not change the flag rule: as a lower-left entry, key 7 sets both
			// dismissal flags.
			actionData.LeaveShotDismissal = true;
			actionData.WrongShotDismissal = true;
			dictionary8.Add(key8, actionData);
			System.Collections.Generic.Dictionary<int, BowlingAction> dictionary9 = dictionary;
			int key9 = 8;
			// Key 8 is an inswing into the mid-left zone and reuses key 4's vertical keys.
			actionData = new BowlingAction(8, "BowlAction_3221_Fast_Inswing_Left_short");
			actionData.BattingStrikeZone = BattingStrikeZone.MidLeft;
			actionData.BallType = BallType.InSwing;
			actionData.BallWindowTime = 0.2916667f;
			actionData.BallBatTime = 0.75f;
			actionData.BallStumpsTime = 0.8333333f;
			actionData.BallPerfectTime = 0.5f;
			BowlingAction bowlingAction17 = actionData;
			Keyframe[] keyframes17 = new Keyframe[4]
			{
				new Keyframe(0f, 1f, -3.097444f, -3.097444f, 0.3333333f, -3.097444f)
				{
					weightedMode = WeightedMode.None
				},
				new Keyframe(0.2738663f, 0.001119833f, -3.785606f, 3.475057f, 0.05621188f, 3.475057f)
				{
					weightedMode = WeightedMode.None
				},
				new Keyframe(0.5009133f, 0.607934f, 1.751908f, 1.751908f, 0.3333333f, 1.751908f)
				{
					weightedMode = WeightedMode.None
				},
				new Keyframe(1f, 0.75f, -1.124322f, -1.124322f, 0.07574749f, -1.124322f)
				{
					weightedMode = WeightedMode.None
				}
			};
			bowlingAction17.BallYCurve = new StickCricket.Logic.Utility.AnimationCurve(keyframes17, WrapMode.ClampForever, WrapMode.ClampForever);
			BowlingAction bowlingAction18 = actionData;
			// Runs 0 at time 0, 0.2499 at 0.4997, then 2.4981 at 1.0001, so the last key sits just
			// past time 1. Compared with key 7, the end value is larger (2.498 vs 1.793) and the
			// final tangent steeper (6.69 vs 3.65).
			Keyframe[] keyframes18 = new Keyframe[3]
			{
				new Keyframe(0f, 0f, -1.110757f, -1.110757f, 0.3333333f, -1.110757f)
				{
					weightedMode = WeightedMode.None
				},
				new Keyframe(0.4997178f, 0.2498589f, 2.46125f, 2.46125f, 0.1046031f, 2.46125f)
				{
					weightedMode = WeightedMode.None
				},
				new Keyframe(1.000127f, 2.498053f, 6.685174f, 6.685174f, 0.06365781f, 6.685174f)
				{
					weightedMode = WeightedMode.None
				}
			};
			bowlingAction18.BallXLine = new StickCricket.Logic.Utility.AnimationCurve(keyframes18, WrapMode.ClampForever, WrapMode.ClampForever);
			actionData.CanHitLeft = true;
			actionData.CanHitRight = false;
			actionData.LeaveShotDismissal = false;
			actionData.WrongShotDismissal = false;
			dictionary9.Add(key9, actionData);
			System.Collections.Generic.Dictionary<int, BowlingAction> dictionary10 = dictionary;
			int key10 = 9;
			// Key 9 is an inswing into UpperLeft and reuses key 6's vertical keys.
			actionData = new BowlingAction(9, "BowlAction_3321_Fast_Inswing_Left_Bouncer");
			actionData.BattingStrikeZone = BattingStrikeZone.UpperLeft;
			actionData.BallType = BallType.InSwing;
			actionData.BallWindowTime = 0.2916667f;
			actionData.BallBatTime = 0.75f;
			actionData.BallStumpsTime = 0.8333333f;
			actionData.BallPerfectTime = 0.5f;
			BowlingAction bowlingAction19 = actionData;
			Keyframe[] keyframes19 = new Keyframe[4]
			{
				new Keyframe(0f, 0.9981232f, -4.508631f, -4.508631f, 0.3333333f, -4.508631f)
				{
					weightedMode = WeightedMode.None
				},
				new Keyframe(0.2216736f, 0.0001831055f, -4.452231f, 3.115946f, 0.06779815f, 3.115946f)
				{
					weightedMode = WeightedMode.None
				},
				new Keyframe(0.5f, 0.8f, 2.051989f, 2.051989f, 0.06980989f, 2.051989f)
				{
					weightedMode = WeightedMode.None
				},
				new Keyframe(1f, 1f, -1.234588f, -1.234588f, 0.07840526f, -1.234588f)
				{
					weightedMode = WeightedMode.None
				}
			};
			bowlingAction19.BallYCurve = new StickCricket.Logic.Utility.AnimationCurve(keyframes19, WrapMode.ClampForever, WrapMode.ClampForever);
			BowlingAction bowlingAction20 = actionData;
			// The first two keys sit where key 8's do (0, then 0.2499 at 0.4997), but the middle
			// tangent is 3.94. It ends at 3.9996 at time 1.001, the widest end value of the three
			// inswing curves.
			Keyframe[] keyframes20 = new Keyframe[3]
			{
				new Keyframe(0f, 0f, -1.110757f, -1.110757f, 0.3333333f, -1.110757f)
				{
					weightedMode = WeightedMode.None
				},
				new Keyframe(0.4997178f, 0.2498589f, 3.939974f, 3.939974f, 0.1046031f, 3.939974f)
				{
					weightedMode = WeightedMode.None
				},
				new Keyframe(1.001042f, 3.999578f, 10.96563f, 10.96563f, 0.04008726f, 10.96563f)
				{
					weightedMode = WeightedMode.None
				}
			};
			bowlingAction20.BallXLine = new StickCricket.Logic.Utility.AnimationCurve(keyframes20, WrapMode.ClampForever, WrapMode.ClampForever);
			actionData.CanHitLeft = true;
			actionData.CanHitRight = false;
			actionData.LeaveShotDismissal = false;
			actionData.WrongShotDismissal = false;
			dictionary10.Add(key10, actionData);
			System.Collections.Generic.Dictionary<int, BowlingAction> dictionary11 = dictionary;
			int key11 = 10;
			// Key 10 is an OutSwing into the lower-left zone, with vertical keys copied from key
			// 2.
			actionData = new BowlingAction(10, "BowlAction_3123_Fast_Outswing_Left_Full");
			actionData.BattingStrikeZone = BattingStrikeZone.LowerLeft;
			actionData.BallType = BallType.OutSwing;
			actionData.BallWindowTime = 0.2916667f;
			actionData.BallBatTime = 0.75f;
			actionData.BallStumpsTime = 0.8333333f;
			actionData.BallPerfectTime = 0.5f;
			BowlingAction bowlingAction21 = actionData;
			Keyframe[] keyframes21 = new Keyframe[4]
			{
				new Keyframe(0.001328209f, 0.9986339f, 0f, -1.451114f, 0.3333333f, -1.451114f)
				{
					weightedMode = WeightedMode.None
				},
				new Keyframe(0.3889365f, 1.151161E-05f, -2.992429f, 1.480816f, 0.04889504f, 1.480816f)
				{
					weightedMode = WeightedMode.None
				},
				new Keyframe(0.5009156f, 0.168559f, 1.600975f, 1.643139f, 0.3483927f, 1.643139f)
				{
					weightedMode = WeightedMode.None
				},
				new Keyframe(1f, 1f, 1.535649f, 0f, 0.08937883f, 0f)
				{
					weightedMode = WeightedMode.None
				}
			};
			bowlingAction21.BallYCurve = new StickCricket.Logic.Utility.AnimationCurve(keyframes21, WrapMode.ClampForever, WrapMode.ClampForever);
			BowlingAction bowlingAction22 = actionData;
			// Rises from 0 with tangent 1.61 to 0.2507 at 0.5013, where the tangent is almost flat
			// (-0.02). It then returns to about -0.001 at time 1, so the sideways offset at the
			// end is near zero, unlike the inswing curves, which keep growing.
			Keyframe[] keyframes22 = new Keyframe[3]
			{
				new Keyframe(0f, 0f, 1.613458f, 1.613458f, 0.3333333f, 1.613458f)
				{
					weightedMode = WeightedMode.None
				},
				new Keyframe(0.501301f, 0.2506505f, -0.02080848f, -0.02080848f, 0.3333333f, -0.02080848f)
				{
					weightedMode = WeightedMode.None
				},
				new Keyframe(1f, -0.0009823442f, -0.9411809f, -0.9411809f, 0.05860019f, -0.9411809f)
				{
					weightedMode = WeightedMode.None
				}
			};
			bowlingAction22.BallXLine = new StickCricket.Logic.Utility.AnimationCurve(keyframes22, WrapMode.ClampForever, WrapMode.ClampForever);
			actionData.CanHitLeft = true;
			actionData.CanHitRight = false;
			actionData.LeaveShotDismissal = true;
			actionData.WrongShotDismissal = true;
			dictionary11.Add(key11, actionData);
			System.Collections.Generic.Dictionary<int, BowlingAction> dictionary12 = dictionary;
			int key12 = 11;
			// Key 11 is an outswing into the lower-right zone. Its vertical keys are not a copy of
			// key 10's. The second key's out tangent is 1.887 instead of 1.481, and the third key
			// is at 0.5009121 with value 0.2039 instead of 0.1686.
			actionData = new BowlingAction(11, "BowlAction_3133_Fast_Outswing_Right_Full");
			actionData.BattingStrikeZone = BattingStrikeZone.LowerRight;
			actionData.BallType = BallType.OutSwing;
			actionData.BallWindowTime = 0.2916667f;
			actionData.BallBatTime = 0.75f;
			actionData.BallStumpsTime = 0.8333333f;
			actionData.BallPerfectTime = 0.5f;
			BowlingAction bowlingAction23 = actionData;
			Keyframe[] keyframes23 = new Keyframe[4]
			{
				new Keyframe(0.001328209f, 0.9986339f, 0f, -1.451114f, 0.3333333f, -1.451114f)
				{
					weightedMode = WeightedMode.None
				},
				new Keyframe(0.3889365f, 1.151161E-05f, -2.992429f, 1.887005f, 0.04889504f, 1.887005f)
				{
					weightedMode = WeightedMode.None
				},
				new Keyframe(0.5009121f, 0.2039221f, 1.923141f, 1.84722f, 0.3984057f, 1.84722f)
				{
					weightedMode = WeightedMode.None
				},
				new Keyframe(1f, 1f, 1.535649f, 0f, 0.08937883f, 0f)
				{
					weightedMode = WeightedMode.None
				}
			};
			bowlingAction23.BallYCurve = new StickCricket.Logic.Utility.AnimationCurve(keyframes23, WrapMode.ClampForever, WrapMode.ClampForever);
			BowlingAction bowlingAction24 = actionData;
			// Runs 0, then -0.5 at time 0.5, then -2.4604 at 1.0042. This is the opposite sign to
			// key 10's curve, and it does not return toward zero.
			Keyframe[] keyframes24 = new Keyframe[3]
			{
				new Keyframe(0f, 0f, 0.07418198f, 0.07418198f, 0.3333333f, 0.07418198f)
				{
					weightedMode = WeightedMode.None
				},
				new Keyframe(0.5f, -0.5f, -2.894934f, -2.894934f, 0.3333333f, -2.894934f)
				{
					weightedMode = WeightedMode.None
				},
				new Keyframe(1.004211f, -2.460419f, -4.975423f, -4.975423f, 0.08008131f, -4.975423f)
				{
					weightedMode = WeightedMode.None
				}
			};
			bowlingAction24.BallXLine = new StickCricket.Logic.Utility.AnimationCurve(keyframes24, WrapMode.ClampForever, WrapMode.ClampForever);
			actionData.CanHitLeft = false;
			actionData.CanHitRight = true;
			actionData.LeaveShotDismissal = false;
			actionData.WrongShotDismissal = false;
			dictionary12.Add(key12, actionData);
			System.Collections.Generic.Dictionary<int, BowlingAction> dictionary13 = dictionary;
			int key13 = 12;
			// Key 12 is an outswing into mid-left, with vertical keys copied from key 4.
			actionData = new BowlingAction(12, "BowlAction_3223_Fast_Outswing_Left_Mid");
			actionData.BattingStrikeZone = BattingStrikeZone.MidLeft;
			actionData.BallType = BallType.OutSwing;
			actionData.BallWindowTime = 0.2916667f;
			actionData.BallBatTime = 0.75f;
			actionData.BallStumpsTime = 0.8333333f;
			actionData.BallPerfectTime = 0.5f;
			BowlingAction bowlingAction25 = actionData;
			Keyframe[] keyframes25 = new Keyframe[4]
			{
				new Keyframe(0f, 1f, -3.097444f, -3.097444f, 0.3333333f, -3.097444f)
				{
					weightedMode = WeightedMode.None
				},
				new Keyframe(0.2738663f, 0.001119833f, -3.785606f, 3.475057f, 0.05621188f, 3.475057f)
				{
					weightedMode = WeightedMode.None
				},
				new Keyframe(0.5009133f, 0.607934f, 1.751908f, 1.751908f, 0.3333333f, 1.751908f)
				{
					weightedMode = WeightedMode.None
				},
				new Keyframe(1f, 0.75f, -1.124322f, -1.124322f, 0.07574749f, -1.124322f)
				{
					weightedMode = WeightedMode.None
				}
			};
			bowlingAction25.BallYCurve = new StickCricket.Logic.Utility.AnimationCurve(keyframes25, WrapMode.ClampForever, WrapMode.ClampForever);
			BowlingAction bowlingAction26 = actionData;
			// Has the same rise-and-return shape as key 10: 0, then 0.2508 at 0.5017, then exactly
			// 0 at time 1, here with a start tangent of 1.49.
			Keyframe[] keyframes26 = new Keyframe[3]
			{
				new Keyframe(0f, 0f, 1.493943f, 1.493943f, 0.3333333f, 1.493943f)
				{
					weightedMode = WeightedMode.None
				},
				new Keyframe(0.5016501f, 0.250825f, -0.08234097f, -0.08234097f, 0.3333333f, -0.08234097f)
				{
					weightedMode = WeightedMode.None
				},
				new Keyframe(1f, 0f, -0.8184186f, -0.8184186f, 0.08429667f, -0.8184186f)
				{
					weightedMode = WeightedMode.None
				}
			};
			bowlingAction26.BallXLine = new StickCricket.Logic.Utility.AnimationCurve(keyframes26, WrapMode.ClampForever, WrapMode.ClampForever);
			actionData.CanHitLeft = true;
			actionData.CanHitRight = false;
			actionData.LeaveShotDismissal = false;
			actionData.WrongShotDismissal = false;
			dictionary13.Add(key13, actionData);
			System.Collections.Generic.Dictionary<int, BowlingAction> dictionary14 = dictionary;
			int key14 = 13;
			// Key 13 is the mid-right outswing. Its vertical keys match key 12 exactly, unlike the
			// lower-right pair, keys 10 and 11.
			actionData = new BowlingAction(13, "BowlAction_3233_Fast_Outswing_Right_Mid");
			actionData.BattingStrikeZone = BattingStrikeZone.MidRight;
			actionData.BallType = BallType.OutSwing;
			actionData.BallWindowTime = 0.2916667f;
			actionData.BallBatTime = 0.75f;
			actionData.BallStumpsTime = 0.8333333f;
			actionData.BallPerfectTime = 0.5f;
			BowlingAction bowlingAction27 = actionData;
			Keyframe[] keyframes27 = new Keyframe[4]
			{
				new Keyframe(0f, 1f, -3.097444f, -3.097444f, 0.3333333f, -3.097444f)
				{
					weightedMode = WeightedMode.None
				},
				new Keyframe(0.2738663f, 0.001119833f, -3.785606f, 3.475057f, 0.05621188f, 3.475057f)
				{
					weightedMode = WeightedMode.None
				},
				new Keyframe(0.5009133f, 0.607934f, 1.751908f, 1.751908f, 0.3333333f, 1.751908f)
				{
					weightedMode = WeightedMode.None
				},
				new Keyframe(1f, 0.75f, -1.124322f, -1.124322f, 0.07574749f, -1.124322f)
				{
					weightedMode = WeightedMode.None
				}
			};
			bowlingAction27.BallYCurve = new StickCricket.Logic.Utility.AnimationCurve(keyframes27, WrapMode.ClampForever, WrapMode.ClampForever);
			BowlingAction bowlingAction28 = actionData;
			// Runs 0, then -0.5 at time 0.5, then -2.9925 at 1.000007. It goes further than key
			// 11's -2.4604, and its last tangent is -6.29.
			Keyframe[] keyframes28 = new Keyframe[3]
			{
				new Keyframe(0f, 0f, 0.07170925f, 0.07170925f, 0.3333333f, 0.07170925f)
				{
					weightedMode = WeightedMode.None
				},
				new Keyframe(0.5f, -0.5f, -3.18147f, -3.18147f, 0.3333333f, -3.18147f)
				{
					weightedMode = WeightedMode.None
				},
				new Keyframe(1.000007f, -2.992487f, -6.286564f, -6.286564f, 0.05909546f, -6.286564f)
				{
					weightedMode = WeightedMode.None
				}
			};
			bowlingAction28.BallXLine = new StickCricket.Logic.Utility.AnimationCurve(keyframes28, WrapMode.ClampForever, WrapMode.ClampForever);
			actionData.CanHitLeft = false;
			actionData.CanHitRight = true;
			actionData.LeaveShotDismissal = false;
			actionData.WrongShotDismissal = false;
			dictionary14.Add(key14, actionData);
			System.Collections.Generic.Dictionary<int, BowlingAction> dictionary15 = dictionary;
			int key15 = 14;
			// Key 14 opens the medium block (keys 14 to 18), which uses a longer timing set than
			// keys 0 to 13.
			actionData = new BowlingAction(14, "BowlAction_2122_Medium_Left_Full");
			actionData.BattingStrikeZone = BattingStrikeZone.LowerLeft;
			actionData.BallType = BallType.Medium;
			// Medium timing set: window 0.5, perfect 0.75, bat 1, stumps 1.25. Each step from one
			// value to the next is exactly 0.25.
			actionData.BallWindowTime = 0.5f;
			actionData.BallBatTime = 1f;
			actionData.BallStumpsTime = 1.25f;
			actionData.BallPerfectTime = 0.75f;
			BowlingAction bowlingAction29 = actionData;
			// Goes from 1 at time 0.0015 down to 0.00195 at 0.4503, where the tangent flips from
			// -5.34 to +3.24. It rises to 0.1486 at 0.5 and falls back to about 0.0098 at time 1,
			// so unlike the fast lower-left curves it ends near zero. Key 15 reuses these keys.
			Keyframe[] keyframes29 = new Keyframe[4]
			{
				new Keyframe(0.00151825f, 1f, -0.842352f, -0.3779906f, 0.3333333f, -0.3779906f)
				{
					weightedMode = WeightedMode.None
				},
				new Keyframe(0.4502563f, 0.001953125f, -5.344707f, 3.241087f, 0.03515492f, 3.241087f)
				{
					weightedMode = WeightedMode.None
				},
				new Keyframe(0.4999963f, 0.1486242f, 1.941219f, 2.201335f, 0.7271276f, 2.201335f)
				{
					weightedMode = WeightedMode.None
				},
				new Keyframe(1f, 0.00976944f, -1.857786f, 0.5413139f, 0.08024251f, 0.5413139f)
				{
					weightedMode = WeightedMode.None
				}
			};
			bowlingAction29.BallYCurve = new StickCricket.Logic.Utility.AnimationCurve(keyframes29, WrapMode.ClampForever, WrapMode.ClampForever);
			BowlingAction bowlingAction30 = actionData;
			Keyframe[] keyframes30 = new Keyframe[2]
			{
				new Keyframe(0f, 0f, 1f, 0.5f, 0.3333333f, 0.5f)
				{
					weightedMode = WeightedMode.None
				},
				new Keyframe(1f, 0.5f, 0.5f, 1f, 0.3333333f, 1f)
				{
					weightedMode = WeightedMode.None
				}
			};
			bowlingAction30.BallXLine = new StickCricket.Logic.Utility.AnimationCurve(keyframes30, WrapMode.ClampForever, WrapMode.ClampForever);
			actionData.CanHitLeft = true;
			actionData.CanHitRight = false;
			// Key 14 is a LowerLeft entry, so both dismissal flags are true, as in every LowerLeft
			// entry.
			actionData.LeaveShotDismissal = true;
			actionData.WrongShotDismissal = true;
			dictionary15.Add(key15, actionData);
			System.Collections.Generic.Dictionary<int, BowlingAction> dictionary16 = dictionary;
			int key16 = 15;
			// Key 15 is the medium lower-right entry, with the same timings and vertical keys as
			// key 14.
			actionData = new BowlingAction(15, "BowlAction_2132_Medium_Right_Full");
			actionData.BattingStrikeZone = BattingStrikeZone.LowerRight;
			actionData.BallType = BallType.Medium;
			actionData.BallWindowTime = 0.5f;
			actionData.BallBatTime = 1f;
			actionData.BallStumpsTime = 1.25f;
			actionData.BallPerfectTime = 0.75f;
			BowlingAction bowlingAction31 = actionData;
			Keyframe[] keyframes31 = new Keyframe[4]
			{
				new Keyframe(0.00151825f, 1f, -0.842352f, -0.3779906f, 0.3333333f, -0.3779906f)
				{
					weightedMode = WeightedMode.None
				},
				new Keyframe(0.4502563f, 0.001953125f, -5.344707f, 3.241087f, 0.03515492f, 3.241087f)
				{
					weightedMode = WeightedMode.None
				},
				new Keyframe(0.4999963f, 0.1486242f, 1.941219f, 2.201335f, 0.7271276f, 2.201335f)
				{
					weightedMode = WeightedMode.None
				},
				new Keyframe(1f, 0.00976944f, -1.857786f, 0.5413139f, 0.08024251f, 0.5413139f)
				{
					weightedMode = WeightedMode.None
				}
			};
			bowlingAction31.BallYCurve = new StickCricket.Logic.Utility.AnimationCurve(keyframes31, WrapMode.ClampForever, WrapMode.ClampForever);
			BowlingAction bowlingAction32 = actionData;
			Keyframe[] keyframes32 = new Keyframe[2]
			{
				new Keyframe(0f, 0f, -1f, -1f, 0.3333333f, -1f)
				{
					weightedMode = WeightedMode.None
				},
				new Keyframe(1f, -1f, -1f, -1f, 0.3333333f, -1f)
				{
					weightedMode = WeightedMode.None
				}
			};
			bowlingAction32.BallXLine = new StickCricket.Logic.Utility.AnimationCurve(keyframes32, WrapMode.ClampForever, WrapMode.ClampForever);
			actionData.CanHitLeft = false;
			actionData.CanHitRight = true;
			actionData.LeaveShotDismissal = false;
			actionData.WrongShotDismissal = false;
			dictionary16.Add(key16, actionData);
			System.Collections.Generic.Dictionary<int, BowlingAction> dictionary17 = dictionary;
			int key17 = 16;
			// Key 16 is medium into mid-left, with its own vertical curve.
			actionData = new BowlingAction(16, "BowlAction_2222_Medium_Left_Mid");
			actionData.BattingStrikeZone = BattingStrikeZone.MidLeft;
			actionData.BallType = BallType.Medium;
			actionData.BallWindowTime = 0.5f;
			actionData.BallBatTime = 1f;
			actionData.BallStumpsTime = 1.25f;
			actionData.BallPerfectTime = 0.75f;
			BowlingAction bowlingAction33 = actionData;
			// Starts at 1 with a nearly flat tangent (-0.0266) and reaches exactly 0 at 0.3258,
			// where the tangent flips from -7.01 to +6.06. It is 0.6041 at 0.5 and 0.2014 at its
			// last key, time 0.9973, just short of 1.
			Keyframe[] keyframes33 = new Keyframe[4]
			{
				new Keyframe(0f, 1f, -0.02655887f, -0.02655887f, 0.3333333f, -0.02655887f)
				{
					weightedMode = WeightedMode.None
				},
				new Keyframe(0.3257751f, 0f, -7.013209f, 6.064216f, 0.04127516f, 6.064216f)
				{
					weightedMode = WeightedMode.None
				},
				new Keyframe(0.5f, 0.604126f, 1.019026f, 1.019026f, 0.2735563f, 1.019026f)
				{
					weightedMode = WeightedMode.None
				},
				new Keyframe(0.9972603f, 0.2013752f, -1.581547f, -1.581547f, 0.05182719f, -1.581547f)
				{
					weightedMode = WeightedMode.None
				}
			};
			bowlingAction33.BallYCurve = new StickCricket.Logic.Utility.AnimationCurve(keyframes33, WrapMode.ClampForever, WrapMode.ClampForever);
			BowlingAction bowlingAction34 = actionData;
			Keyframe[] keyframes34 = new Keyframe[2]
			{
				new Keyframe(0f, 0f, 1f, 0.5f, 0.3333333f, 0.5f)
				{
					weightedMode = WeightedMode.None
				},
				new Keyframe(1f, 0.5f, 0.5f, 1f, 0.3333333f, 1f)
				{
					weightedMode = WeightedMode.None
				}
			};
			bowlingAction34.BallXLine = new StickCricket.Logic.Utility.AnimationCurve(keyframes34, WrapMode.ClampForever, WrapMode.ClampForever);
			actionData.CanHitLeft = true;
			actionData.CanHitRight = false;
			actionData.LeaveShotDismissal = false;
			actionData.WrongShotDismissal = false;
			dictionary17.Add(key17, actionData);
			System.Collections.Generic.Dictionary<int, BowlingAction> dictionary18 = dictionary;
			int key18 = 17;
			// Key 17 is the mid-right partner of key 16, but its keys differ slightly. The out
			// tangent at the low point is 6.205 instead of 6.064, and the third key is at 0.5018
			// with value 0.6022 instead of 0.5 with 0.6041.
			actionData = new BowlingAction(17, "BowlAction_2232_Medium_Right_Mid");
			actionData.BattingStrikeZone = BattingStrikeZone.MidRight;
			actionData.BallType = BallType.Medium;
			actionData.BallWindowTime = 0.5f;
			actionData.BallBatTime = 1f;
			actionData.BallStumpsTime = 1.25f;
			actionData.BallPerfectTime = 0.75f;
			BowlingAction bowlingAction35 = actionData;
			Keyframe[] keyframes35 = new Keyframe[4]
			{
				new Keyframe(0f, 1f, -0.02655887f, -0.02655887f, 0.3333333f, -0.02655887f)
				{
					weightedMode = WeightedMode.None
				},
				new Keyframe(0.3257751f, 0f, -7.013209f, 6.205245f, 0.04127516f, 6.205245f)
				{
					weightedMode = WeightedMode.None
				},
				new Keyframe(0.5018311f, 0.6021729f, 1.019026f, 1.019026f, 0.2735563f, 1.019026f)
				{
					weightedMode = WeightedMode.None
				},
				new Keyframe(0.9972603f, 0.2013752f, -1.581547f, -1.581547f, 0.05182719f, -1.581547f)
				{
					weightedMode = WeightedMode.None
				}
			};
			bowlingAction35.BallYCurve = new StickCricket.Logic.Utility.AnimationCurve(keyframes35, WrapMode.ClampForever, WrapMode.ClampForever);
			BowlingAction bowlingAction36 = actionData;
			Keyframe[] keyframes36 = new Keyframe[2]
			{
				new Keyframe(0f, 0f, -1f, -1f, 0.3333333f, -1f)
				{
					weightedMode = WeightedMode.None
				},
				new Keyframe(1f, -1f, -1f, -1f, 0.3333333f, -1f)
				{
					weightedMode = WeightedMode.None
				}
			};
			bowlingAction36.BallXLine = new StickCricket.Logic.Utility.AnimationCurve(keyframes36, WrapMode.ClampForever, WrapMode.ClampForever);
			actionData.CanHitLeft = false;
			actionData.CanHitRight = true;
			actionData.LeaveShotDismissal = false;
			actionData.WrongShotDismissal = false;
			dictionary18.Add(key18, actionData);
			System.Collections.Generic.Dictionary<int, BowlingAction> dictionary19 = dictionary;
			int key19 = 18;
			// Key 18 is medium into UpperLeft, the last of the three UpperLeft entries.
			actionData = new BowlingAction(18, "BowlAction_2322_Medium_Left_Bouncer");
			actionData.BattingStrikeZone = BattingStrikeZone.UpperLeft;
			actionData.BallType = BallType.Medium;
			actionData.BallWindowTime = 0.5f;
			actionData.BallBatTime = 1f;
			actionData.BallStumpsTime = 1.25f;
			actionData.BallPerfectTime = 0.75f;
			BowlingAction bowlingAction37 = actionData;
			// Falls from 1 to 0 at time 0.23 (tangent -5.16 to +5.46) and climbs to 0.8432 at 0.5.
			// It comes back to exactly 0 at time 1 with tangent -4.20, so of the three UpperLeft
			// curves it is the only one that ends at 0 instead of 1.
			Keyframe[] keyframes37 = new Keyframe[4]
			{
				new Keyframe(0f, 1f, -2.687355f, -2.687355f, 0.3333333f, -2.687355f)
				{
					weightedMode = WeightedMode.None
				},
				new Keyframe(0.23f, 0f, -5.158931f, 5.461458f, 0.08278748f, 5.461458f)
				{
					weightedMode = WeightedMode.None
				},
				new Keyframe(0.5f, 0.8432205f, 1.572459f, 1.572459f, 0.1025918f, 1.572459f)
				{
					weightedMode = WeightedMode.None
				},
				new Keyframe(1f, 0f, -4.204916f, -4.204916f, 0.04192278f, -4.204916f)
				{
					weightedMode = WeightedMode.None
				}
			};
			bowlingAction37.BallYCurve = new StickCricket.Logic.Utility.AnimationCurve(keyframes37, WrapMode.ClampForever, WrapMode.ClampForever);
			BowlingAction bowlingAction38 = actionData;
			Keyframe[] keyframes38 = new Keyframe[2]
			{
				new Keyframe(0f, 0f, 1f, 0.5f, 0.3333333f, 0.5f)
				{
					weightedMode = WeightedMode.None
				},
				new Keyframe(1f, 0.5f, 0.5f, 1f, 0.3333333f, 1f)
				{
					weightedMode = WeightedMode.None
				}
			};
			bowlingAction38.BallXLine = new StickCricket.Logic.Utility.AnimationCurve(keyframes38, WrapMode.ClampForever, WrapMode.ClampForever);
			actionData.CanHitLeft = true;
			actionData.CanHitRight = false;
			actionData.LeaveShotDismissal = false;
			actionData.WrongShotDismissal = false;
			dictionary19.Add(key19, actionData);
			System.Collections.Generic.Dictionary<int, BowlingAction> dictionary20 = dictionary;
			int key20 = 19;
			// Key 19 opens the slow-timing block, keys 19 to 31, which covers Slow, Finger and
			// Wrist. Its zone is MidLeft, yet it sets both dismissal flags: it is the only entry
			// outside LowerLeft to do so.
			actionData = new BowlingAction(19, "BowlAction_1022_Slow_Left_High_Fulltoss");
			actionData.BattingStrikeZone = BattingStrikeZone.MidLeft;
			actionData.BallType = BallType.Slow;
			// Slow timing set: window 0.75, perfect 0.9583333, bat 1.208333, stumps 1.416667. The
			// gaps are 0.2083333, 0.25 and 0.208334.
			actionData.BallWindowTime = 0.75f;
			actionData.BallBatTime = 1.208333f;
			actionData.BallStumpsTime = 1.416667f;
			actionData.BallPerfectTime = 0.9583333f;
			BowlingAction bowlingAction39 = actionData;
			// The first key time is -9.16E-07, just below zero, and the last key is at 0.8523
			// rather than 1. Times past 0.8523 therefore fall to the ClampForever post-wrap mode.
			// In between, the curve starts at 1.0014 rising (tangent +4.12), is 0.6841 at 0.4984,
			// reaches about 0.0006 at 0.6008 and ends at -0.0026.
			Keyframe[] keyframes39 = new Keyframe[4]
			{
				new Keyframe(-9.158975E-07f, 1.001378f, 4.119102f, 4.119102f, 0.3333333f, 4.119102f)
				{
					weightedMode = WeightedMode.None
				},
				new Keyframe(0.4984131f, 0.684082f, -5.979408f, -6.244675f, 0.03484597f, -6.244675f)
				{
					weightedMode = WeightedMode.None
				},
				new Keyframe(0.600847f, 0.0006248942f, -7.544904f, 3.51187f, 0.1503483f, 3.51187f)
				{
					weightedMode = WeightedMode.None
				},
				new Keyframe(0.8523382f, -0.002604353f, -3.607424f, -3.607424f, 0.09983649f, -3.607424f)
				{
					weightedMode = WeightedMode.None
				}
			};
			bowlingAction39.BallYCurve = new StickCricket.Logic.Utility.AnimationCurve(keyframes39, WrapMode.ClampForever, WrapMode.ClampForever);
			BowlingAction bowlingAction40 = actionData;
			Keyframe[] keyframes40 = new Keyframe[2]
			{
				new Keyframe(0f, 0f, 1f, 0.5f, 0.3333333f, 0.5f)
				{
					weightedMode = WeightedMode.None
				},
				new Keyframe(1f, 0.5f, 0.5f, 1f, 0.3333333f, 1f)
				{
					weightedMode = WeightedMode.None
				}
			};
			bowlingAction40.BallXLine = new StickCricket.Logic.Utility.AnimationCurve(keyframes40, WrapMode.ClampForever, WrapMode.ClampForever);
			actionData.CanHitLeft = true;
			actionData.CanHitRight = false;
			// Both flags are true, which makes this the ninth and last left-zone entry with
			// dismissal flags set apart from keys 20, 24 and 28.
			actionData.LeaveShotDismissal = true;
			actionData.WrongShotDismissal = true;
			dictionary20.Add(key20, actionData);
			System.Collections.Generic.Dictionary<int, BowlingAction> dictionary21 = dictionary;
			int key21 = 20;
			// Key 20 is slow and lower-left, and it introduces the lower vertical curve shared by
			// the slow, finger and wrist full-length entries.
			actionData = new BowlingAction(20, "BowlAction_1122_Slow_Left_Full");
			actionData.BattingStrikeZone = BattingStrikeZone.LowerLeft;
			actionData.BallType = BallType.Slow;
			actionData.BallWindowTime = 0.75f;
			actionData.BallBatTime = 1.208333f;
			actionData.BallStumpsTime = 1.416667f;
			actionData.BallPerfectTime = 0.9583333f;
			BowlingAction bowlingAction41 = actionData;
			// Goes from 1.0021 at time 0 to 0.0023 at 0.4497, where the tangent turns from -8.71
			// to +3.13. It reaches 0.1508 at 0.5009 and -0.0085 at 1.0003. Keys 21, 24, 25, 28 and
			// 29 reuse these four keys exactly.
			Keyframe[] keyframes41 = new Keyframe[4]
			{
				new Keyframe(0f, 1.002136f, 2.515472f, 2.515472f, 0.3333333f, 2.515472f)
				{
					weightedMode = WeightedMode.None
				},
				new Keyframe(0.4497329f, 0.002319336f, -8.707745f, 3.134759f, 0.01899098f, 3.134759f)
				{
					weightedMode = WeightedMode.None
				},
				new Keyframe(0.5009135f, 0.1507872f, 1.897071f, 1.897071f, 0.3678423f, 1.897071f)
				{
					weightedMode = WeightedMode.None
				},
				new Keyframe(1.000305f, -0.008514404f, -1.897078f, -1.897078f, 0.07838532f, -1.897078f)
				{
					weightedMode = WeightedMode.None
				}
			};
			bowlingAction41.BallYCurve = new StickCricket.Logic.Utility.AnimationCurve(keyframes41, WrapMode.ClampForever, WrapMode.ClampForever);
			BowlingAction bowlingAction42 = actionData;
			// Almost the standard left line, but the end key is at time 1.000854 and the inner
			// tangents are 0.4995731. That is 0.5 / 1.000854, the chord slope for this span, so
			// under Hermite interpolation the segment is still straight.
			Keyframe[] keyframes42 = new Keyframe[2]
			{
				new Keyframe(0f, 0f, 1f, 0.4995731f, 0.3333333f, 0.4995731f)
				{
					weightedMode = WeightedMode.None
				},
				new Keyframe(1.000854f, 0.5f, 0.4995731f, 1f, 0.3333333f, 1f)
				{
					weightedMode = WeightedMode.None
				}
			};
			bowlingAction42.BallXLine = new StickCricket.Logic.Utility.AnimationCurve(keyframes42, WrapMode.ClampForever, WrapMode.ClampForever);
			actionData.CanHitLeft = true;
			actionData.CanHitRight = false;
			actionData.LeaveShotDismissal = true;
			actionData.WrongShotDismissal = true;
			dictionary21.Add(key21, actionData);
			System.Collections.Generic.Dictionary<int, BowlingAction> dictionary22 = dictionary;
			int key22 = 21;
			// Key 21 is slow and lower-right, with key 20's timings and vertical keys and the -1
			// right line.
			actionData = new BowlingAction(21, "BowlAction_1132_Slow_Right_Full");
			actionData.BattingStrikeZone = BattingStrikeZone.LowerRight;
			actionData.BallType = BallType.Slow;
			actionData.BallWindowTime = 0.75f;
			actionData.BallBatTime = 1.208333f;
			actionData.BallStumpsTime = 1.416667f;
			actionData.BallPerfectTime = 0.9583333f;
			BowlingAction bowlingAction43 = actionData;
			Keyframe[] keyframes43 = new Keyframe[4]
			{
				new Keyframe(0f, 1.002136f, 2.515472f, 2.515472f, 0.3333333f, 2.515472f)
				{
					weightedMode = WeightedMode.None
				},
				new Keyframe(0.4497329f, 0.002319336f, -8.707745f, 3.134759f, 0.01899098f, 3.134759f)
				{
					weightedMode = WeightedMode.None
				},
				new Keyframe(0.5009135f, 0.1507872f, 1.897071f, 1.897071f, 0.3678423f, 1.897071f)
				{
					weightedMode = WeightedMode.None
				},
				new Keyframe(1.000305f, -0.008514404f, -1.897078f, -1.897078f, 0.07838532f, -1.897078f)
				{
					weightedMode = WeightedMode.None
				}
			};
			bowlingAction43.BallYCurve = new StickCricket.Logic.Utility.AnimationCurve(keyframes43, WrapMode.ClampForever, WrapMode.ClampForever);
			BowlingAction bowlingAction44 = actionData;
			Keyframe[] keyframes44 = new Keyframe[2]
			{
				new Keyframe(0f, 0f, -1f, -1f, 0.3333333f, -1f)
				{
					weightedMode = WeightedMode.None
				},
				new Keyframe(1f, -1f, -1f, -1f, 0.3333333f, -1f)
				{
					weightedMode = WeightedMode.None
				}
			};
			bowlingAction44.BallXLine = new StickCricket.Logic.Utility.AnimationCurve(keyframes44, WrapMode.ClampForever, WrapMode.ClampForever);
			actionData.CanHitLeft = false;
			actionData.CanHitRight = true;
			actionData.LeaveShotDismissal = false;
			actionData.WrongShotDismissal = false;
			dictionary22.Add(key22, actionData);
			System.Collections.Generic.Dictionary<int, BowlingAction> dictionary23 = dictionary;
			int key23 = 22;
			// Key 22 is slow and mid-left, with its own vertical curve and the exact standard left
			// line.
			actionData = new BowlingAction(22, "BowlAction_1222_Slow_Left_Mid");
			actionData.BattingStrikeZone = BattingStrikeZone.MidLeft;
			actionData.BallType = BallType.Slow;
			actionData.BallWindowTime = 0.75f;
			actionData.BallBatTime = 1.208333f;
			actionData.BallStumpsTime = 1.416667f;
			actionData.BallPerfectTime = 0.9583333f;
			BowlingAction bowlingAction45 = actionData;
			// Falls from 1.0021 to 0.0049 at 0.3515 (tangent -8.71 to +7.27), rises to 0.6035 at
			// 0.4991 and drops to 0.0002 at 0.9993. Keys 23, 26, 27, 30 and 31 reuse these four
			// keys exactly.
			Keyframe[] keyframes45 = new Keyframe[4]
			{
				new Keyframe(0f, 1.002136f, 1.727867f, 1.727867f, 0.3333333f, 1.727867f)
				{
					weightedMode = WeightedMode.None
				},
				new Keyframe(0.3514663f, 0.004882813f, -8.707745f, 7.274263f, 0.01899098f, 7.274263f)
				{
					weightedMode = WeightedMode.None
				},
				new Keyframe(0.4990845f, 0.6035156f, 1.821195f, 1.821195f, 0.2402762f, 1.821195f)
				{
					weightedMode = WeightedMode.None
				},
				new Keyframe(0.9993286f, 0.0001831055f, -2.647372f, -2.647372f, 0.0747763f, -2.647372f)
				{
					weightedMode = WeightedMode.None
				}
			};
			bowlingAction45.BallYCurve = new StickCricket.Logic.Utility.AnimationCurve(keyframes45, WrapMode.ClampForever, WrapMode.ClampForever);
			BowlingAction bowlingAction46 = actionData;
			Keyframe[] keyframes46 = new Keyframe[2]
			{
				new Keyframe(0f, 0f, 1f, 0.5f, 0.3333333f, 0.5f)
				{
					weightedMode = WeightedMode.None
				},
				new Keyframe(1f, 0.5f, 0.5f, 1f, 0.3333333f, 1f)
				{
					weightedMode = WeightedMode.None
				}
			};
			bowlingAction46.BallXLine = new StickCricket.Logic.Utility.AnimationCurve(keyframes46, WrapMode.ClampForever, WrapMode.ClampForever);
			actionData.CanHitLeft = true;
			actionData.CanHitRight = false;
			actionData.LeaveShotDismissal = false;
			actionData.WrongShotDismissal = false;
			dictionary23.Add(key23, actionData);
			System.Collections.Generic.Dictionary<int, BowlingAction> dictionary24 = dictionary;
			int key24 = 23;
			// Key 23 is slow and mid-right, pairing with key 22 in the same way as key 21 pairs
			// with key 20.
			actionData = new BowlingAction(23, "BowlAction_1232_Slow_Right_Mid");
			actionData.BattingStrikeZone = BattingStrikeZone.MidRight;
			actionData.BallType = BallType.Slow;
			actionData.BallWindowTime = 0.75f;
			actionData.BallBatTime = 1.208333f;
			actionData.BallStumpsTime = 1.416667f;
			actionData.BallPerfectTime = 0.9583333f;
			BowlingAction bowlingAction47 = actionData;
			Keyframe[] keyframes47 = new Keyframe[4]
			{
				new Keyframe(0f, 1.002136f, 1.727867f, 1.727867f, 0.3333333f, 1.727867f)
				{
					weightedMode = WeightedMode.None
				},
				new Keyframe(0.3514663f, 0.004882813f, -8.707745f, 7.274263f, 0.01899098f, 7.274263f)
				{
					weightedMode = WeightedMode.None
				},
				new Keyframe(0.4990845f, 0.6035156f, 1.821195f, 1.821195f, 0.2402762f, 1.821195f)
				{
					weightedMode = WeightedMode.None
				},
				new Keyframe(0.9993286f, 0.0001831055f, -2.647372f, -2.647372f, 0.0747763f, -2.647372f)
				{
					weightedMode = WeightedMode.None
				}
			};
			bowlingAction47.BallYCurve = new StickCricket.Logic.Utility.AnimationCurve(keyframes47, WrapMode.ClampForever, WrapMode.ClampForever);
			BowlingAction bowlingAction48 = actionData;
			Keyframe[] keyframes48 = new Keyframe[2]
			{
				new Keyframe(0f, 0f, -1f, -1f, 0.3333333f, -1f)
				{
					weightedMode = WeightedMode.None
				},
				new Keyframe(1f, -1f, -1f, -1f, 0.3333333f, -1f)
				{
					weightedMode = WeightedMode.None
				}
			};
			bowlingAction48.BallXLine = new StickCricket.Logic.Utility.AnimationCurve(keyframes48, WrapMode.ClampForever, WrapMode.ClampForever);
			actionData.CanHitLeft = false;
			actionData.CanHitRight = true;
			actionData.LeaveShotDismissal = false;
			actionData.WrongShotDismissal = false;
			dictionary24.Add(key24, actionData);
			System.Collections.Generic.Dictionary<int, BowlingAction> dictionary25 = dictionary;
			int key25 = 24;
			// Key 24 starts the Finger block, keys 24 to 27. It uses the slow timings, vertical
			// keys copied from key 20, and a four-key sideways curve.
			actionData = new BowlingAction(24, "BowlAction_1121_Finger_Spin_Left_Full");
			actionData.BattingStrikeZone = BattingStrikeZone.LowerLeft;
			actionData.BallType = BallType.Finger;
			actionData.BallWindowTime = 0.75f;
			actionData.BallBatTime = 1.208333f;
			actionData.BallStumpsTime = 1.416667f;
			actionData.BallPerfectTime = 0.9583333f;
			BowlingAction bowlingAction49 = actionData;
			Keyframe[] keyframes49 = new Keyframe[4]
			{
				new Keyframe(0f, 1.002136f, 2.515472f, 2.515472f, 0.3333333f, 2.515472f)
				{
					weightedMode = WeightedMode.None
				},
				new Keyframe(0.4497329f, 0.002319336f, -8.707745f, 3.134759f, 0.01899098f, 3.134759f)
				{
					weightedMode = WeightedMode.None
				},
				new Keyframe(0.5009135f, 0.1507872f, 1.897071f, 1.897071f, 0.3678423f, 1.897071f)
				{
					weightedMode = WeightedMode.None
				},
				new Keyframe(1.000305f, -0.008514404f, -1.897078f, -1.897078f, 0.07838532f, -1.897078f)
				{
					weightedMode = WeightedMode.None
				}
			};
			bowlingAction49.BallYCurve = new StickCricket.Logic.Utility.AnimationCurve(keyframes49, WrapMode.ClampForever, WrapMode.ClampForever);
			BowlingAction bowlingAction50 = actionData;
			// Each key's out tangent equals the next key's in tangent and also the chord slope
			// between them, e.g. (-0.104 - 0) / 0.449 = -0.2316. Under Hermite interpolation the
			// curve is three straight pieces: a drift to -0.104 by 0.449, a sharp turn to 0.1797
			// by 0.5007 (slope 5.486), then 3.0014 by 1.0007 (slope 5.643). The turn at 0.449
			// lines up with the vertical low key at 0.4497.
			Keyframe[] keyframes50 = new Keyframe[4]
			{
				new Keyframe(0f, 0f, 0f, -0.2316169f, 0.3333333f, -0.2316169f)
				{
					weightedMode = WeightedMode.None
				},
				new Keyframe(0.4489934f, -0.1039945f, -0.2316169f, 5.48613f, 0.3333333f, 5.48613f)
				{
					weightedMode = WeightedMode.None
				},
				new Keyframe(0.5007052f, 0.1797028f, 5.48613f, 5.643093f, 0.3333333f, 5.643093f)
				{
					weightedMode = WeightedMode.None
				},
				new Keyframe(1.000732f, 3.001403f, 5.643093f, 0f, 0.3333333f, 0f)
				{
					weightedMode = WeightedMode.None
				}
			};
			bowlingAction50.BallXLine = new StickCricket.Logic.Utility.AnimationCurve(keyframes50, WrapMode.ClampForever, WrapMode.ClampForever);
			actionData.CanHitLeft = true;
			actionData.CanHitRight = false;
			// Both flags are true, following the LowerLeft rule and not the ball type.
			actionData.LeaveShotDismissal = true;
			actionData.WrongShotDismissal = true;
			dictionary25.Add(key25, actionData);
			System.Collections.Generic.Dictionary<int, BowlingAction> dictionary26 = dictionary;
			int key26 = 25;
			// Key 25 is the finger-spin lower-right entry, with vertical keys again copied from
			// key 20.
			actionData = new BowlingAction(25, "BowlAction_1131_Finger_Spin_Right_Full");
			actionData.BattingStrikeZone = BattingStrikeZone.LowerRight;
			actionData.BallType = BallType.Finger;
			actionData.BallWindowTime = 0.75f;
			actionData.BallBatTime = 1.208333f;
			actionData.BallStumpsTime = 1.416667f;
			actionData.BallPerfectTime = 0.9583333f;
			BowlingAction bowlingAction51 = actionData;
			Keyframe[] keyframes51 = new Keyframe[4]
			{
				new Keyframe(0f, 1.002136f, 2.515472f, 2.515472f, 0.3333333f, 2.515472f)
				{
					weightedMode = WeightedMode.None
				},
				new Keyframe(0.4497329f, 0.002319336f, -8.707745f, 3.134759f, 0.01899098f, 3.134759f)
				{
					weightedMode = WeightedMode.None
				},
				new Keyframe(0.5009135f, 0.1507872f, 1.897071f, 1.897071f, 0.3678423f, 1.897071f)
				{
					weightedMode = WeightedMode.None
				},
				new Keyframe(1.000305f, -0.008514404f, -1.897078f, -1.897078f, 0.07838532f, -1.897078f)
				{
					weightedMode = WeightedMode.None
				}
			};
			bowlingAction51.BallYCurve = new StickCricket.Logic.Utility.AnimationCurve(keyframes51, WrapMode.ClampForever, WrapMode.ClampForever);
			BowlingAction bowlingAction52 = actionData;
			// Built from straight pieces in the same way: -0.0003 at time 0.0027, -0.6541 at 0.45
			// (slope -1.4617), -0.4884 at 0.5009 (slope 3.2559), then 0.9958 at 1.0024 (slope
			// 2.9593). The first key sits slightly after time 0.
			Keyframe[] keyframes52 = new Keyframe[4]
			{
				new Keyframe(0.002685547f, -0.000289917f, -1.461738f, -1.461738f, 0.3333333f, -1.461738f)
				{
					weightedMode = WeightedMode.None
				},
				new Keyframe(0.45f, -0.6541464f, -1.461738f, 3.255897f, 0.3333333f, 3.255897f)
				{
					weightedMode = WeightedMode.None
				},
				new Keyframe(0.5009022f, -0.4884141f, 3.255897f, 2.959254f, 0.3333333f, 2.959254f)
				{
					weightedMode = WeightedMode.None
				},
				new Keyframe(1.002445f, 0.9957778f, 2.959254f, 2.959254f, 0.3333333f, 2.959254f)
				{
					weightedMode = WeightedMode.None
				}
			};
			bowlingAction52.BallXLine = new StickCricket.Logic.Utility.AnimationCurve(keyframes52, WrapMode.ClampForever, WrapMode.ClampForever);
			actionData.CanHitLeft = false;
			actionData.CanHitRight = true;
			actionData.LeaveShotDismissal = false;
			actionData.WrongShotDismissal = false;
			dictionary26.Add(key26, actionData);
			System.Collections.Generic.Dictionary<int, BowlingAction> dictionary27 = dictionary;
			int key27 = 26;
			// Key 26 is finger spin into mid-left, with vertical keys copied from key 22.
			actionData = new BowlingAction(26, "BowlAction_1221_Finger_Spin_Left_Mid");
			actionData.BattingStrikeZone = BattingStrikeZone.MidLeft;
			actionData.BallType = BallType.Finger;
			actionData.BallWindowTime = 0.75f;
			actionData.BallBatTime = 1.208333f;
			actionData.BallStumpsTime = 1.416667f;
			actionData.BallPerfectTime = 0.9583333f;
			BowlingAction bowlingAction53 = actionData;
			Keyframe[] keyframes53 = new Keyframe[4]
			{
				new Keyframe(0f, 1.002136f, 1.727867f, 1.727867f, 0.3333333f, 1.727867f)
				{
					weightedMode = WeightedMode.None
				},
				new Keyframe(0.3514663f, 0.004882813f, -8.707745f, 7.274263f, 0.01899098f, 7.274263f)
				{
					weightedMode = WeightedMode.None
				},
				new Keyframe(0.4990845f, 0.6035156f, 1.821195f, 1.821195f, 0.2402762f, 1.821195f)
				{
					weightedMode = WeightedMode.None
				},
				new Keyframe(0.9993286f, 0.0001831055f, -2.647372f, -2.647372f, 0.0747763f, -2.647372f)
				{
					weightedMode = WeightedMode.None
				}
			};
			bowlingAction53.BallYCurve = new StickCricket.Logic.Utility.AnimationCurve(keyframes53, WrapMode.ClampForever, WrapMode.ClampForever);
			BowlingAction bowlingAction54 = actionData;
			// Straight pieces again: 0 to -0.1551 by 0.3509 (slope -0.442), to 0.2475 by 0.4998
			// (slope 2.703), to 1.4983 by 1.0004 (slope 2.4985). The turn comes at about 0.35, in
			// step with this entry's vertical low key at 0.3515, not 0.45 as in key 24.
			Keyframe[] keyframes54 = new Keyframe[4]
			{
				new Keyframe(0f, 0f, 0f, -0.4420123f, 0.3333333f, -0.4420123f)
				{
					weightedMode = WeightedMode.None
				},
				new Keyframe(0.350863f, -0.1550858f, -0.4420123f, 2.703091f, 0.3333333f, 2.703091f)
				{
					weightedMode = WeightedMode.None
				},
				new Keyframe(0.4997851f, 0.2474642f, 2.703091f, 2.498505f, 0.3333333f, 2.498505f)
				{
					weightedMode = WeightedMode.None
				},
				new Keyframe(1.000419f, 1.498299f, 2.498505f, 0f, 0.3333333f, 0f)
				{
					weightedMode = WeightedMode.None
				}
			};
			bowlingAction54.BallXLine = new StickCricket.Logic.Utility.AnimationCurve(keyframes54, WrapMode.ClampForever, WrapMode.ClampForever);
			actionData.CanHitLeft = true;
			actionData.CanHitRight = false;
			actionData.LeaveShotDismissal = false;
			actionData.WrongShotDismissal = false;
			dictionary27.Add(key27, actionData);
			System.Collections.Generic.Dictionary<int, BowlingAction> dictionary28 = dictionary;
			int key28 = 27;
			// Key 27 is finger spin into mid-right, the last finger entry.
			actionData = new BowlingAction(27, "BowlAction_1231_Finger_Spin_Right_Mid");
			actionData.BattingStrikeZone = BattingStrikeZone.MidRight;
			actionData.BallType = BallType.Finger;
			actionData.BallWindowTime = 0.75f;
			actionData.BallBatTime = 1.208333f;
			actionData.BallStumpsTime = 1.416667f;
			actionData.BallPerfectTime = 0.9583333f;
			BowlingAction bowlingAction55 = actionData;
			Keyframe[] keyframes55 = new Keyframe[4]
			{
				new Keyframe(0f, 1.002136f, 1.727867f, 1.727867f, 0.3333333f, 1.727867f)
				{
					weightedMode = WeightedMode.None
				},
				new Keyframe(0.3514663f, 0.004882813f, -8.707745f, 7.274263f, 0.01899098f, 7.274263f)
				{
					weightedMode = WeightedMode.None
				},
				new Keyframe(0.4990845f, 0.6035156f, 1.821195f, 1.821195f, 0.2402762f, 1.821195f)
				{
					weightedMode = WeightedMode.None
				},
				new Keyframe(0.9993286f, 0.0001831055f, -2.647372f, -2.647372f, 0.0747763f, -2.647372f)
				{
					weightedMode = WeightedMode.None
				}
			};
			bowlingAction55.BallYCurve = new StickCricket.Logic.Utility.AnimationCurve(keyframes55, WrapMode.ClampForever, WrapMode.ClampForever);
			BowlingAction bowlingAction56 = actionData;
			// Starts at time -0.0035 with value 0.0008. It runs to -0.8034 at 0.352 (slope
			// -2.262), then -0.5465 at 0.4985 (slope 1.753), then 0.2998 at 1.0039 (slope 1.675),
			// so it ends only slightly positive.
			Keyframe[] keyframes56 = new Keyframe[4]
			{
				new Keyframe(-0.003509521f, 0.0007781982f, -2.262164f, -2.262164f, 0.3333333f, -2.262164f)
				{
					weightedMode = WeightedMode.None
				},
				new Keyframe(0.3519905f, -0.8034211f, -2.262164f, 1.75279f, 0.3333333f, 1.75279f)
				{
					weightedMode = WeightedMode.None
				},
				new Keyframe(0.4985441f, -0.5465434f, 1.75279f, 1.674649f, 0.3333333f, 1.674649f)
				{
					weightedMode = WeightedMode.None
				},
				new Keyframe(1.003904f, 0.2997563f, 1.674649f, 1.674649f, 0.3333333f, 1.674649f)
				{
					weightedMode = WeightedMode.None
				}
			};
			bowlingAction56.BallXLine = new StickCricket.Logic.Utility.AnimationCurve(keyframes56, WrapMode.ClampForever, WrapMode.ClampForever);
			actionData.CanHitLeft = false;
			actionData.CanHitRight = true;
			actionData.LeaveShotDismissal = false;
			actionData.WrongShotDismissal = false;
			dictionary28.Add(key28, actionData);
			System.Collections.Generic.Dictionary<int, BowlingAction> dictionary29 = dictionary;
			int key29 = 28;
			// Key 28 starts the Wrist block, keys 28 to 31. Its sideways curve turns the opposite
			// way from key 24, the finger entry for the same zone.
			actionData = new BowlingAction(28, "BowlAction_1123_Wrist_Spin_Left_Full");
			actionData.BattingStrikeZone = BattingStrikeZone.LowerLeft;
			actionData.BallType = BallType.Wrist;
			actionData.BallWindowTime = 0.75f;
			actionData.BallBatTime = 1.208333f;
			actionData.BallStumpsTime = 1.416667f;
			actionData.BallPerfectTime = 0.9583333f;
			BowlingAction bowlingAction57 = actionData;
			Keyframe[] keyframes57 = new Keyframe[4]
			{
				new Keyframe(0f, 1.002136f, 2.515472f, 2.515472f, 0.3333333f, 2.515472f)
				{
					weightedMode = WeightedMode.None
				},
				new Keyframe(0.4497329f, 0.002319336f, -8.707745f, 3.134759f, 0.01899098f, 3.134759f)
				{
					weightedMode = WeightedMode.None
				},
				new Keyframe(0.5009135f, 0.1507872f, 1.897071f, 1.897071f, 0.3678423f, 1.897071f)
				{
					weightedMode = WeightedMode.None
				},
				new Keyframe(1.000305f, -0.008514404f, -1.897078f, -1.897078f, 0.07838532f, -1.897078f)
				{
					weightedMode = WeightedMode.None
				}
			};
			bowlingAction57.BallYCurve = new StickCricket.Logic.Utility.AnimationCurve(keyframes57, WrapMode.ClampForever, WrapMode.ClampForever);
			BowlingAction bowlingAction58 = actionData;
			// Rises from 0 to 0.7054 by 0.4493 (slope 1.570), then falls to 0.4211 by 0.5018
			// (slope -5.417) and to -2.471 by 1.0001 (slope -5.805). It drifts positive before the
			// turn and ends negative, the reverse of key 24.
			Keyframe[] keyframes58 = new Keyframe[4]
			{
				new Keyframe(0f, 0f, 1.569933f, 1.569933f, 0.3333333f, 1.569933f)
				{
					weightedMode = WeightedMode.None
				},
				new Keyframe(0.4493393f, 0.7054327f, 1.569933f, -5.416573f, 0.3333333f, -5.416573f)
				{
					weightedMode = WeightedMode.None
				},
				new Keyframe(0.5018311f, 0.4211075f, -5.416573f, -5.804713f, 0.3333333f, -5.804713f)
				{
					weightedMode = WeightedMode.None
				},
				new Keyframe(1.000061f, -2.470974f, -5.804713f, -5.804713f, 0.3333333f, -5.804713f)
				{
					weightedMode = WeightedMode.None
				}
			};
			bowlingAction58.BallXLine = new StickCricket.Logic.Utility.AnimationCurve(keyframes58, WrapMode.ClampForever, WrapMode.ClampForever);
			actionData.CanHitLeft = true;
			actionData.CanHitRight = false;
			// Both dismissal flags are true: key 28 is the last LowerLeft entry in the table.
			actionData.LeaveShotDismissal = true;
			actionData.WrongShotDismissal = true;
			dictionary29.Add(key29, actionData);
			System.Collections.Generic.Dictionary<int, BowlingAction> dictionary30 = dictionary;
			int key30 = 29;
			// Key 29 is wrist spin into the lower-right zone, with key 20's vertical keys.
			actionData = new BowlingAction(29, "BowlAction_1133_Wrist_Spin_Right_Full");
			actionData.BattingStrikeZone = BattingStrikeZone.LowerRight;
			actionData.BallType = BallType.Wrist;
			actionData.BallWindowTime = 0.75f;
			actionData.BallBatTime = 1.208333f;
			actionData.BallStumpsTime = 1.416667f;
			actionData.BallPerfectTime = 0.9583333f;
			BowlingAction bowlingAction59 = actionData;
			Keyframe[] keyframes59 = new Keyframe[4]
			{
				new Keyframe(0f, 1.002136f, 2.515472f, 2.515472f, 0.3333333f, 2.515472f)
				{
					weightedMode = WeightedMode.None
				},
				new Keyframe(0.4497329f, 0.002319336f, -8.707745f, 3.134759f, 0.01899098f, 3.134759f)
				{
					weightedMode = WeightedMode.None
				},
				new Keyframe(0.5009135f, 0.1507872f, 1.897071f, 1.897071f, 0.3678423f, 1.897071f)
				{
					weightedMode = WeightedMode.None
				},
				new Keyframe(1.000305f, -0.008514404f, -1.897078f, -1.897078f, 0.07838532f, -1.897078f)
				{
					weightedMode = WeightedMode.None
				}
			};
			bowlingAction59.BallYCurve = new StickCricket.Logic.Utility.AnimationCurve(keyframes59, WrapMode.ClampForever, WrapMode.ClampForever);
			BowlingAction bowlingAction60 = actionData;
			// Negative throughout: -0.2770 at 0.4515 (slope -0.6135), -0.4181 at 0.5027 (slope
			// -2.754), then -1.9587 at 1.0008 (slope -3.093). Unlike key 25, the direction does
			// not change at the turn, only the steepness.
			Keyframe[] keyframes60 = new Keyframe[4]
			{
				new Keyframe(0f, 0f, -0.613533f, -0.613533f, 0.3333333f, -0.613533f)
				{
					weightedMode = WeightedMode.None
				},
				new Keyframe(0.451523f, -0.2770243f, -0.613533f, -2.754146f, 0.3333333f, -2.754146f)
				{
					weightedMode = WeightedMode.None
				},
				new Keyframe(0.5027466f, -0.4181015f, -2.754146f, -3.093455f, 0.3333333f, -3.093455f)
				{
					weightedMode = WeightedMode.None
				},
				new Keyframe(1.000777f, -1.958735f, -3.093455f, -3.093455f, 0.3333333f, -3.093455f)
				{
					weightedMode = WeightedMode.None
				}
			};
			bowlingAction60.BallXLine = new StickCricket.Logic.Utility.AnimationCurve(keyframes60, WrapMode.ClampForever, WrapMode.ClampForever);
			actionData.CanHitLeft = false;
			actionData.CanHitRight = true;
			actionData.LeaveShotDismissal = false;
			actionData.WrongShotDismissal = false;
			dictionary30.Add(key30, actionData);
			System.Collections.Generic.Dictionary<int, BowlingAction> dictionary31 = dictionary;
			int key31 = 30;
			// Key 30 is wrist spin into mid-left, with key 22's vertical keys.
			actionData = new BowlingAction(30, "BowlAction_1223_Wrist_Spin_Left_Mid");
			actionData.BattingStrikeZone = BattingStrikeZone.MidLeft;
			actionData.BallType = BallType.Wrist;
			actionData.BallWindowTime = 0.75f;
			actionData.BallBatTime = 1.208333f;
			actionData.BallStumpsTime = 1.416667f;
			actionData.BallPerfectTime = 0.9583333f;
			BowlingAction bowlingAction61 = actionData;
			Keyframe[] keyframes61 = new Keyframe[4]
			{
				new Keyframe(0f, 1.002136f, 1.727867f, 1.727867f, 0.3333333f, 1.727867f)
				{
					weightedMode = WeightedMode.None
				},
				new Keyframe(0.3514663f, 0.004882813f, -8.707745f, 7.274263f, 0.01899098f, 7.274263f)
				{
					weightedMode = WeightedMode.None
				},
				new Keyframe(0.4990845f, 0.6035156f, 1.821195f, 1.821195f, 0.2402762f, 1.821195f)
				{
					weightedMode = WeightedMode.None
				},
				new Keyframe(0.9993286f, 0.0001831055f, -2.647372f, -2.647372f, 0.0747763f, -2.647372f)
				{
					weightedMode = WeightedMode.None
				}
			};
			bowlingAction61.BallYCurve = new StickCricket.Logic.Utility.AnimationCurve(keyframes61, WrapMode.ClampForever, WrapMode.ClampForever);
			BowlingAction bowlingAction62 = actionData;
			// Runs 0 to 0.6836 at 0.3514 (slope 1.945), then 0.2506 at 0.5021 (slope -2.874), then
			// -1.2774 at 1.0015 (slope -3.060). The first key's in tangent and the last key's out
			// tangent are 0, and they shape the curve only outside its keyed span.
			Keyframe[] keyframes62 = new Keyframe[4]
			{
				new Keyframe(0f, 0f, 0f, 1.945408f, 0.3333333f, 1.945408f)
				{
					weightedMode = WeightedMode.None
				},
				new Keyframe(0.351417f, 0.6836494f, 1.945408f, -2.873852f, 0.3333333f, -2.873852f)
				{
					weightedMode = WeightedMode.None
				},
				new Keyframe(0.5021142f, 0.250568f, -2.873852f, -3.059582f, 0.3333333f, -3.059582f)
				{
					weightedMode = WeightedMode.None
				},
				new Keyframe(1.001526f, -1.277423f, -3.059582f, 0f, 0.3333333f, 0f)
				{
					weightedMode = WeightedMode.None
				}
			};
			bowlingAction62.BallXLine = new StickCricket.Logic.Utility.AnimationCurve(keyframes62, WrapMode.ClampForever, WrapMode.ClampForever);
			actionData.CanHitLeft = true;
			actionData.CanHitRight = false;
			actionData.LeaveShotDismissal = false;
			actionData.WrongShotDismissal = false;
			dictionary31.Add(key31, actionData);
			System.Collections.Generic.Dictionary<int, BowlingAction> dictionary32 = dictionary;
			int key32 = 31;
			// Key 31 is wrist spin into mid-right, the last entry and the highest key.
			actionData = new BowlingAction(31, "BowlAction_1233_Wrist_Spin_Right_Mid");
			actionData.BattingStrikeZone = BattingStrikeZone.MidRight;
			actionData.BallType = BallType.Wrist;
			actionData.BallWindowTime = 0.75f;
			actionData.BallBatTime = 1.208333f;
			actionData.BallStumpsTime = 1.416667f;
			actionData.BallPerfectTime = 0.9583333f;
			BowlingAction bowlingAction63 = actionData;
			Keyframe[] keyframes63 = new Keyframe[4]
			{
				new Keyframe(0f, 1.002136f, 1.727867f, 1.727867f, 0.3333333f, 1.727867f)
				{
					weightedMode = WeightedMode.None
				},
				new Keyframe(0.3514663f, 0.004882813f, -8.707745f, 7.274263f, 0.01899098f, 7.274263f)
				{
					weightedMode = WeightedMode.None
				},
				new Keyframe(0.4990845f, 0.6035156f, 1.821195f, 1.821195f, 0.2402762f, 1.821195f)
				{
					weightedMode = WeightedMode.None
				},
				new Keyframe(0.9993286f, 0.0001831055f, -2.647372f, -2.647372f, 0.0747763f, -2.647372f)
				{
					weightedMode = WeightedMode.None
				}
			};
			bowlingAction63.BallYCurve = new StickCricket.Logic.Utility.AnimationCurve(keyframes63, WrapMode.ClampForever, WrapMode.ClampForever);
			BowlingAction bowlingAction64 = actionData;
			// Runs -0.0003 at 0.0027 to -0.1371 at 0.3499 (slope -0.394), then -0.5048 at 0.5051
			// (slope -2.369), then -1.8234 at 1.0114. Its last key time, 1.0114, lies further past
			// 1 than any other key in the table.
			Keyframe[] keyframes64 = new Keyframe[4]
			{
				new Keyframe(0.002685547f, -0.000289917f, -0.3940704f, -0.3940704f, 0.3333333f, -0.3940704f)
				{
					weightedMode = WeightedMode.None
				},
				new Keyframe(0.3499092f, -0.1371205f, -0.3940704f, -2.369454f, 0.3333333f, -2.369454f)
				{
					weightedMode = WeightedMode.None
				},
				new Keyframe(0.5050867f, -0.5048064f, -2.369454f, -2.604148f, 0.3333333f, -2.604148f)
				{
					weightedMode = WeightedMode.None
				},
				new Keyframe(1.011414f, -1.823357f, -2.604148f, -2.604148f, 0.3333333f, -2.604148f)
				{
					weightedMode = WeightedMode.None
				}
			};
			bowlingAction64.BallXLine = new StickCricket.Logic.Utility.AnimationCurve(keyframes64, WrapMode.ClampForever, WrapMode.ClampForever);
			actionData.CanHitLeft = false;
			actionData.CanHitRight = true;
			actionData.LeaveShotDismissal = false;
			actionData.WrongShotDismissal = false;
			// After this Add the table holds 32 entries: 19 left-zone and 13 right-zone.
			dictionary32.Add(key32, actionData);
			// Assigning the static readonly field is allowed here because this is the static
			// constructor. The field stays null until this statement, so the table is published
			// only after every Add above has run.
			Generated.Game.Data.AllBowlingActions.BowlingActions = dictionary;
		}
	}
}
