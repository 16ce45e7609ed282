/*
 * Provides extension methods that read an array of standings ordered from first place at index 0
 * to last place at the end. The scans assume every eliminated player sits in a contiguous block at
 * the tail: they walk back from the end and stop at the first entry that breaks the pattern. The
 * "last places" queries treat a run of equal scores at the bottom as one shared last place, and
 * they defer to the eliminated tail when the bottom entry is eliminated. The over-specific
 * variants ignore players knocked out in earlier overs.
 */
#region

using StickCricket.Logic.Game.Data;
using System;
using System.Collections.Generic;

#endregion

namespace StickCricket.Logic.Game.Scoring {
    public static class PlayerStandingsUtility { 
        
        /// <summary>
        /// Index 0 is first place. An empty array throws IndexOutOfRangeException here and in every
        /// other method that indexes the ends.
        /// </summary>
        public static PlayerStandingsData GetFirstPlaceStandings(this PlayerStandingsData[] standings) {
            return standings[0];
        }
        public static PlayerData GetPlayerInFirstPlace(this PlayerStandingsData[] standings) {
            return standings.GetFirstPlaceStandings().Player;
        }
        public static PlayerStandingsData GetLastPlaceStandings(this PlayerStandingsData[] standings) {
            return standings[standings.Length - 1];
        }
        public static PlayerData GetPlayerInLastPlace(this PlayerStandingsData[] standings) {
            return standings.GetLastPlaceStandings().Player;
        }
        /// <summary>
        /// Returns everyone sharing the bottom place, collected from the end, so the lowest entry
        /// comes first. For example, scores [10, 7, 4, 4] with nobody eliminated return the two
        /// players on 4.
        /// </summary>
        public static PlayerData[] GetPlayersInLastPlaces(this PlayerStandingsData[] standings) {
            PlayerStandingsData endPlacePlayer = standings[standings.Length - 1];
            // An eliminated player in last place means the answer is the whole eliminated tail,
            // whatever the scores.
            if (endPlacePlayer.IsEliminated) {
                return standings.GetEliminatedPlayers();
            }
            // When the top and bottom scores are equal, everyone is tied, so no one is singled out
            // as last.
            if (standings[0].Score == endPlacePlayer.Score) {
                return new PlayerData[0];
            }
            List<PlayerData> endPlayers = new List<PlayerData>();
            int endScore = endPlacePlayer.Score;
            for (int i = standings.Length - 1; i >= 0; i--) {
                if (standings[i].Score == endScore) {
                    endPlayers.Add(standings[i].Player);
                }
                else {
                    break;
                }
            }
            return endPlayers.ToArray();
        }
        /// <summary>
        /// Walks up from the bottom, skipping players eliminated before the given over. The first
        /// entry found is still in the game or was eliminated in that over or later. It throws only
        /// when every entry was eliminated in an earlier over.
        /// </summary>
        public static PlayerStandingsData GetLastPlaceStandingsInOver(this PlayerStandingsData[] standings, int over) {
            for (int i = standings.Length - 1; i >= 0; i--) {         
                if (standings[i].OverPlayerEliminatedIn > -1 && standings[i].OverPlayerEliminatedIn < over) {
                    continue;
                }
                return standings[i];
            }
            throw new ArgumentException("Could not find a last place for over " + over);
        }
        public static PlayerData GetPlayerInLastPlaceInOver(this PlayerStandingsData[] standings, int over) {
            return standings.GetLastPlaceStandingsInOver(over).Player;
        }
        /// <summary>
        /// This mirrors GetPlayersInLastPlaces, but it starts from the last place as seen in the
        /// given over. If that player is eliminated, the result is only the players eliminated in
        /// exactly that over.
        /// </summary>
        public static PlayerData[] GetPlayersInLastPlacesInOver(this PlayerStandingsData[] standings, int over) {
            PlayerStandingsData endPlacePlayer = standings.GetLastPlaceStandingsInOver(over);
            if (endPlacePlayer.IsEliminated) {
                return standings.GetEliminatedPlayersInOver(over);
            }
            if (standings[0].Score == endPlacePlayer.Score) {
                return new PlayerData[0];
            }
            List<PlayerData> endPlayers = new List<PlayerData>();
            int endScore = endPlacePlayer.Score;
            // The tie scan starts at the over's last-place index, not the array end, so players
            // knocked out in earlier overs below it are left out.
            int standingsIndex = standings.GetStandingsIndexForStandingsData(endPlacePlayer);
            for (int i = standingsIndex; i >= 0; i--) {
                if (standings[i].Score == endScore) {
                    endPlayers.Add(standings[i].Player);
                }
                else {
                    break;
                }
            }
            return endPlayers.ToArray();
        }
        /// <summary>
        /// Collects players from the top and stops at the first eliminated entry, so any
        /// non-eliminated player below it is not returned.
        /// </summary>
        public static PlayerData[] GetPlayersStillInGame(this PlayerStandingsData[] standings) {
            List<PlayerData> stillInGame = new List<PlayerData>();
            for (int i = 0; i < standings.Length; i++) {
                if (standings[i].IsEliminated == false) {
                    stillInGame.Add(standings[i].Player);
                }
                else {
                    break;
                }
            }
            return stillInGame.ToArray();
        }
        /// <summary>
        /// Collects from the bottom until the first non-eliminated entry, so the result lists the
        /// lowest-placed eliminated player first.
        /// </summary>
        public static PlayerData[] GetEliminatedPlayers(this PlayerStandingsData[] standings) {
            List<PlayerData> eliminated = new List<PlayerData>();
            for (int i = standings.Length - 1; i >= 0; i--) {
                if (standings[i].IsEliminated) {
                    eliminated.Add(standings[i].Player);
                }
                else {
                    break;
                }
            }
            return eliminated.ToArray();
        }     
        /// <summary>
        /// Scans the same eliminated tail but keeps only players whose elimination over equals the
        /// given over; eliminated players from other overs are skipped without ending the scan.
        /// </summary>
        public static PlayerData[] GetEliminatedPlayersInOver(this PlayerStandingsData[] standings, int over) {
            List<PlayerData> eliminated = new List<PlayerData>();
            for (int i = standings.Length - 1; i >= 0; i--) {
                if (standings[i].IsEliminated) {
                    if (standings[i].OverPlayerEliminatedIn == over) {
                        eliminated.Add(standings[i].Player);
                    }
                }
                else {
                    break;
                }
            }
            return eliminated.ToArray();
        }   
        /// <summary>
        /// Narrows the tail scan further to players eliminated in both the given over and the given
        /// turn.
        /// </summary>
        public static PlayerData[] GetEliminatedPlayersInOverAndTurn(this PlayerStandingsData[] standings, int over, int turn) {
            List<PlayerData> eliminated = new List<PlayerData>();
            for (int i = standings.Length - 1; i >= 0; i--) {
                if (standings[i].IsEliminated) {
                    if (standings[i].OverPlayerEliminatedIn == over && standings[i].TurnPlayerEliminatedIn == turn) {
                        eliminated.Add(standings[i].Player);
                    }
                }
                else {
                    break;
                }
            }
            return eliminated.ToArray();
        }
        /// <summary>
        /// Players are matched with ==, and the first match wins. A player not in the array throws
        /// ArgumentException.
        /// </summary>
        public static PlayerStandingsData GetStandingsForPlayer(this PlayerStandingsData[] standings, PlayerData player) { 
            for (int i = 0; i < standings.Length; i++) {
                if (standings[i].Player == player) {
                    return standings[i];
                }
            }
            throw new ArgumentException("Player provided is not in standings.");
        }
        /// <summary>
        /// Membership is checked against the result of GetPlayersInLastPlaces, so it is false
        /// whenever all scores are tied and nobody is eliminated.
        /// </summary>
        public static bool IsInLastPlaces(this PlayerStandingsData[] standings, PlayerData player) {
            PlayerData[] lastPlaces = standings.GetPlayersInLastPlaces();
            for (int i = 0; i < lastPlaces.Length; i++) {
                if (lastPlaces[i] == player) {
                    return true;
                }
            }
            return false;
        }
        public static bool IsInLastPlacesInOver(this PlayerStandingsData[] standings, PlayerData player, int over) {
            PlayerData[] lastPlaces = standings.GetPlayersInLastPlacesInOver(over);
            for (int i = 0; i < lastPlaces.Length; i++) {
                if (lastPlaces[i] == player) {
                    return true;
                }
            }
            return false;
        }
        public static int GetPositionForPlayer(this PlayerStandingsData[] standings, PlayerData player) {
            return standings.GetStandingsForPlayer(player).Position;
        }
        public static int GetStandingsIndexForPlayer(this PlayerStandingsData[] standings, PlayerData player) { 
            PlayerStandingsData playerData = standings.GetStandingsForPlayer(player);
            return GetStandingsIndexForStandingsData(standings, playerData);
        }
        /// <summary>
        /// Matches on the Player field alone, not on the whole struct, so a copy with other field
        /// values still finds its player's index.
        /// </summary>
        public static int GetStandingsIndexForStandingsData(this PlayerStandingsData[] standings, PlayerStandingsData standingsData) {
            for (int i = 0; i < standings.Length; i++) {
                if (standings[i].Player == standingsData.Player) {
                    return i;
                }
            }
            throw new ArgumentException("Standing data was not in standings list.");
        }
    }
}
