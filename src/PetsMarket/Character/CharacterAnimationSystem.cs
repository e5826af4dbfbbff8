/*
 * Drives a character Animator: Idle, Move and Routine are bools kept exclusive by SetBoolState
 * over _hash, CarryStack is a bool set on its own, and Upset is a trigger. Hashes are computed
 * once in the constructor through the virtual InitHash.
 */
using System.Collections.Generic;
using UnityEngine;

namespace PetsMarket.Character
{
	public class CharacterAnimationSystem : ICharacterAnimationSystem
	{
		private readonly Animator _animator;
		
		private int _idleHash;
		private int _moveHash;
		private int _carryStackHash;
		private int _routineHash;
		private int _upsetHash;
		
		protected List<int> _hash;

		public CharacterAnimationSystem(Animator animator)
		{
			_animator = animator;
			InitHash();
		}
		
		/// <summary>
		/// Idle, move and routine exclude each other; carry and upset stand apart.
		/// </summary>
		protected virtual void InitHash()
		{
			_idleHash = Animator.StringToHash("Idle");
			_moveHash = Animator.StringToHash("Move");
			_carryStackHash = Animator.StringToHash("CarryStack");
			_routineHash = Animator.StringToHash("Routine");
			_upsetHash = Animator.StringToHash("Upset");
			_hash = new List<int> { _idleHash, _moveHash, _routineHash };
		}
	    
		protected void SetBoolState(int state, bool value)
		{
			for (var i = 0; i < _hash.Count; ++i)
			{
				if (_hash[i] != state)
				{
					_animator.SetBool(_hash[i], false);
				}
				else
				{
					if (value) 
						_animator.SetBool(state, true);
					else
						_animator.SetBool(state, false);
				}
			}
		}

		/// <summary>
		/// Changes only this parameter, so carrying can play alongside idle, move or routine.
		/// </summary>
		protected void SetBoolStateSolo(int state, bool value)
		{
			if (value) 
				_animator.SetBool(state, true);
			else
				_animator.SetBool(state, false);
		}

		protected void SetTriggerState(int state)
		{
			_animator.SetTrigger(state);
		}
	    
		public void Idle()
		{
			SetBoolState(_idleHash, true);
		}

		public void Move()
		{
			SetBoolState(_moveHash, true);
		}

		/// <summary>
		/// Both true and false clear Idle and Move, so Routine(false) leaves all three exclusive
		/// bools off.
		/// </summary>
		public void Routine(bool state)
		{
			SetBoolState(_routineHash, state);
		}

		public void CarryStack(bool value)
		{
			SetBoolStateSolo(_carryStackHash, value);
		}

		public void Upset()
		{
			SetTriggerState(_upsetHash);
		}

		/// <summary>
		/// The first call already clears all three exclusive bools, Routine included; CarryStack is
		/// left as it was.
		/// </summary>
		public void Stop()
		{
			SetBoolState(_idleHash, false);
			SetBoolState(_moveHash, false);
		}
	}
}
