/*
 * Serializable description of one playable character: its type, display name and description,
 * avatar sprite, and the trophy count needed to unlock it.
 */
using System;
using Newtonsoft.Json;
using StickCricket.Logic.Core;
using StickCricket.Logic.Data;
using Tech.Networking;
using UnityEngine;

namespace StickCricket.Logic.PlayerCharacter
{
    // Data class that is stored inside JSON
    [Serializable]
    public class CharacterData
    {
        public CharacterType ThisCharacterType;
        public string CharacterName;
        public string CharacterDescription;
        public Sprite CharacterAvatar;
        public int requiredTrophiesForUnlock;
    }
}
