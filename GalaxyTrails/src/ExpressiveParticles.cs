/*
 * Makes a particle system react to one instrument role. An active drumstick event pushes particles
 * upward with strong random force and brightens the tint. An inactive drumstick event, or a
 * disconnect, restores the gentle drift and the starting tint. Start caches the animator, the
 * renderer and the starting tint, then registers both handlers with the role manager when an
 * engine exists.
 */
using UnityEngine;
using SelraRex;

public class ExpressiveParticles : MonoBehaviour {
		
	ParticleAnimator myPartAnimator;
	ParticleRenderer myPartRenderer;
	
	Color origColor;
	public string EXPRESSIVE_PARTICLE_ROLE = "Expressive Particles Role";

	// Use this for initialization
	void Start () {
	
		myPartAnimator = GetComponent<ParticleAnimator>();
		myPartRenderer = GetComponent<ParticleRenderer>();
		
		// Reading the tint here, before any handler runs, gives every reset the unbrightened
		// colour, so repeated beats never compound the alpha.
		origColor = myPartRenderer.material.GetColor("_TintColor");
		
		EngineInterface engine = EngineInstance.engine;
		// With no engine, no handlers are registered and the particles keep their inspector
		// settings.
		if( engine != null )
		{
			RoleManagerInterface roleManager = engine.roleManager;
			
			InstrumentEventRoleHandler expressiveParticles = roleManager.FetchHandler( EXPRESSIVE_PARTICLE_ROLE );
			expressiveParticles.OnContinuous.Add( ParticleInstrumentUpdate );
			expressiveParticles.OnDisconnect.Add( ParticleInstrumentDisconnect );
		}
	}
	
	void ParticleInstrumentDisconnect( InstrumentEvent e )
	{
		
		// These are the same values as the inactive-beat branch, so a disconnect looks the same as
		// an idle instrument.
		myPartAnimator.force = new Vector3(0, 0.2f, 0);
		myPartAnimator.rndForce = new Vector3(0.15f, 0.15f, 0.15f);
		
		myPartRenderer.material.SetColor("_TintColor", origColor);
	}
	
	void ParticleInstrumentUpdate( InstrumentEvent e )
	{
		// Event types other than drumstick events are ignored here.
		if( e is InstrumentBehaviorDrumstickEvent )
		{
			InstrumentBehaviorDrumstickEvent drumBeat = (InstrumentBehaviorDrumstickEvent) e;
			
			if(drumBeat.Active)
			{
				myPartAnimator.force = new Vector3(0, 10f, 0);
				myPartAnimator.rndForce = new Vector3(8f, 8f, 8f);
				
				
				// Color is a value type, so this copy changes alpha without touching origColor;
				// for example, an alpha of 0.5 becomes 1.0.
				Color lightColor = origColor;
				lightColor.a *= 2; 			//lighten up! -- increase alpha to 'bloom'
				
				myPartRenderer.material.SetColor("_TintColor", lightColor);
				
			}else{
				myPartAnimator.force = new Vector3(0, 0.2f, 0);
				myPartAnimator.rndForce = new Vector3(0.15f, 0.15f, 0.15f);
				
				myPartRenderer.material.SetColor("_TintColor", origColor);
			}
			
		}
	}
}
