using UnityEngine;

/// <summary>
/// Emits the celebration of the finished garden.
/// </summary>
[RequireComponent(typeof(ParticleEmitter))]
public class EmitCelebrationParticle : Singleton<EmitCelebrationParticle>
{
	public void EmitTheParticles()
	{
		GetComponent<ParticleEmitter>().Emit();
	}
}
