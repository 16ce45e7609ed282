using System;
using StickCricket.Logic.PlayerCharacter;
using UnityEngine;

/// <summary>
/// Asset holding the presentation data of every uniform.
/// </summary>
public class UniformDataCollectionObject : ScriptableObject
{
    public UniformPresentationData[] Uniforms = new UniformPresentationData[0];

    /// <summary>
    /// Returns null when no uniform has the ID.
    /// </summary>
    public UniformPresentationData GetUniformForID(int uniformID)
    {
        return Array.Find(Uniforms, uniform => uniform.UniformID == uniformID);
    }

    public UniformPresentationData[] GetAllUniforms()
    {
        return Uniforms;
    }
}
