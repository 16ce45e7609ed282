/*
 * Serializable presentation settings for one uniform, matched by UniformID: base and normal
 * textures, four colour slots each with a chrome toggle, and a swatch object for the store.
 */
using System;
using StickCricket.Logic.Core;
using UnityEngine;

namespace StickCricket.Logic.PlayerCharacter
{
    // Data class that is stored inside JSON
    [Serializable]
    public class UniformPresentationData
    {
        public int UniformID;
        
        /// <summary>
        /// Header and Space only lay out fields in the Unity inspector; they do not change the
        /// serialized data.
        /// </summary>
        [Header("Shader settings")]
        public Texture UniformBaseTexture;
        public Texture UniformNormalTexture;
        
        [Space]
        public Color UniformColour_1;
        public bool UniformChromeActive_1;
        
        public Color UniformColour_2;
        public bool UniformChromeActive_2;
        
        public Color UniformColour_3;
        public bool UniformChromeActive_3;
        
        public Color UniformColour_4;
        public bool UniformChromeActive_4;

        [Header("Store settings")]
        public GameObject UniformSwatchObj;
    }
}
