/*
 * Runs a per-item state machine that decides when an item gives rage to the main character. Jumped
 * items step from Inactive to Activable, Active and then CoolDown through successive GetRage calls
 * from outside, and time back to Inactive in ManageCheckIfClose. Broken and Drinked items trigger
 * on proximity in ManageCheckIfClose. Within ItemRange they add rage, make the dog bite or drink,
 * fire particles and enter CoolDown. SetMainCharacter must be called first, because the distance
 * is read from that object. One timer, _activationCounter, serves both cooldowns and Jumped
 * timeouts.
 */
using UnityEngine;

public class ItemStateControl : MonoBehaviour {

	public enum InteractionType
	{
		Jumped,
		Broken,
		Drinked
	};
	public enum ItemStates
	{
		Inactive,
		Activable,
		Active,
		CoolDown
	}
	/// <summary>
	/// Maps to particle indices: Paper 0, Pillow 1, Sandal 2; Drinked items always pass 3
	/// regardless of this value.
	/// </summary>
	public enum ProduceParticles
	{
		Paper,
		Pillow,
		Sandal,
		Water
	}
	public InteractionType ObjectType;
	public ProduceParticles ObjectParticles;
	/// <summary>
	/// Renderers that are hidden while a broken item cools down and shown again when it ends.
	/// </summary>
	public GameObject[] EffectInMesh;

	public float ItemRange = 3;
	public float CooldownTime = 1;
	/// <summary>
	/// Jumped items give full, half, then quarter of this value with integer division: 10 gives 10,
	/// 5, 2.
	/// </summary>
	public int FullRagePoints = 10;

	//Sonido de activacion
	public AudioClip ActivationSound;

	private ItemStates _itemState;
	private GameObject _mainCharacter;
	private float 			_activationCounter; // Tiempo de Descanso para volver a ser activado

	public void SetMainCharacter (GameObject newMainCharacter) {
		_mainCharacter = newMainCharacter;
	}
	
	public void ManageCheckIfClose () {

		// When the cooldown passes CooldownTime, the item returns to Inactive; broken meshes
		// reappear just before.
		if(_itemState == ItemStates.CoolDown)
		{
			_activationCounter += Time.deltaTime;
			if(_activationCounter > CooldownTime)
			{
				_activationCounter = 0.0f;
				if(ObjectType == InteractionType.Broken)
				{
					for(int i = 0; i < EffectInMesh.Length; i++)
					{
						EffectInMesh[i].renderer.enabled = true;
					}
				}
				EndCoolDown();
			}
		}
		else if(_itemState == ItemStates.Inactive || _itemState == ItemStates.Activable)
		{
			if(ObjectType == InteractionType.Jumped)
			{
				// An Activable jumped item falls back to Inactive after CooldownTime, so the next
				// jump must land within that window. An Inactive jumped item just waits.
				if(_itemState == ItemStates.Activable)
				{
					_activationCounter += Time.deltaTime;
					if(_activationCounter > CooldownTime)
					{
						_activationCounter = 0.0f;
						EndCoolDown();
					}
				}
			}
			else
			{
				float distance = Vector3.Distance(transform.position, _mainCharacter.transform.position);
				if(distance <= ItemRange)
				{
					// Activa el puntaje de Ira
					_mainCharacter.GetComponent<DogStateControl>().AddRage(FullRagePoints);


					if(ObjectType == InteractionType.Broken)
					{
						if(ActivationSound != null)
						{
							AudioSource.PlayClipAtPoint(ActivationSound, transform.position);
						}

						_mainCharacter.GetComponent<DogMovementControl>().ForceBite();
						// Activacion de particulas

						if(ObjectParticles == ProduceParticles.Paper)
						{
							_mainCharacter.GetComponent<DogMovementControl>().ActivateParticles(0);
						}
						else if(ObjectParticles == ProduceParticles.Pillow)
						{
							_mainCharacter.GetComponent<DogMovementControl>().ActivateParticles(1);
						}
						else if(ObjectParticles == ProduceParticles.Sandal)
						{
							_mainCharacter.GetComponent<DogMovementControl>().ActivateParticles(2);
						}
			
						// Desaparece los efectos para simular que el item se rompio
						for(int i=0; i<EffectInMesh.Length; i++)
						{
							EffectInMesh[i].renderer.enabled = false;
						}

						EnterCoolDown();
					}
					else if(ObjectType == InteractionType.Drinked)
					{
						if(ActivationSound != null)
						{
							AudioSource.PlayClipAtPoint(ActivationSound, transform.position);
						}

						// Activa el movimiento y automaticamente la particula
						_mainCharacter.GetComponent<DogMovementControl>().ForceDrink();
						_mainCharacter.GetComponent<DogMovementControl>().ActivateParticles(3);
						EnterCoolDown();
					}
				}
				else
				{
					// Leaving range resets the item to Inactive.
					MakeInactive();
				}
			}
		}
		else if(_itemState == ItemStates.Active)
		{
			if(ObjectType == InteractionType.Jumped)
			{
				// An Active jumped item also times out to Inactive if not jumped on again.
				_activationCounter += Time.deltaTime;
				if(_activationCounter > CooldownTime)
				{
					_activationCounter = 0.0f;
					EndCoolDown();
				}
			}
		}

	}

	public void Activate()
	{
		if(_itemState != ItemStates.Active)
			_itemState = ItemStates.Active;
	}

	public int GetRage()
	{
		// The sound plays on every call, even when the result is 0.
		if(ActivationSound != null)
		{
			AudioSource.PlayClipAtPoint(ActivationSound, transform.position);
		}

		int rage = 0;
		if(ObjectType == InteractionType.Jumped)
		{
			if(_itemState == ItemStates.Inactive)
			{
				MakeActivable();
				rage = FullRagePoints;
			}
			else if(_itemState == ItemStates.Activable)
			{
				Activate();
				rage = FullRagePoints/2;
			}
			else if(_itemState == ItemStates.Active)
			{
				// A third jump puts the item into cooldown and restarts the timer, so the full
				// CooldownTime must pass.
				EnterCoolDown();
				ForceCooldownRestart();
				rage = FullRagePoints/4;
			}
			else if(_itemState == ItemStates.CoolDown)
			{
				// Jumping during cooldown gives 0 and restarts the wait.
				ForceCooldownRestart();
			}
		}
		else if(ObjectType == InteractionType.Broken)
		{
			// Broken items give points here only while Activable, then cool down; otherwise they
			// return 0.
			if(_itemState == ItemStates.Activable)
			{
				EnterCoolDown();
				rage = FullRagePoints;
			}
		}

		return rage;
	}

	private void EnterCoolDown()
	{
		if(_itemState != ItemStates.CoolDown)
			_itemState = ItemStates.CoolDown;
	}

	private void ForceCooldownRestart()
	{
		_activationCounter = 0.0f;
	}

	private void EndCoolDown ()
	{
		if(_itemState != ItemStates.Inactive)
			_itemState = ItemStates.Inactive;
	}

	private void MakeActivable()
	{
		if(_itemState != ItemStates.Activable)
			_itemState = ItemStates.Activable;
	}

	private void MakeInactive ()
	{
		if(_itemState != ItemStates.Inactive)
			_itemState = ItemStates.Inactive;
	}

	void OnDrawGizmosSelected() 
	{
		// Draws ItemRange as a translucent red sphere in the editor while the item is selected.
		Gizmos.color = new Color(1,0,0, 0.3f);
		Gizmos.DrawSphere (transform.position, ItemRange);
	}

}
