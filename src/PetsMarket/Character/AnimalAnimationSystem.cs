/*
 * Keeps four Animator bool parameters, Idle, Move, Hungry and Eat, so that at most one is true at
 * a time. The constructor hashes the names once through InitHash, and every public call goes
 * through SetBoolState, which walks the shared hash list.
 */
using System.Collections.Generic;
using UnityEngine;

namespace PetsMarket.Character
{
	public class AnimalAnimationSystem : IAnimalAnimationSystem
	{
		private readonly Animator _animator;
		
		private int _idleHash;
		private int _moveHash;
		private int _hungry;
		private int _eat;

		protected List<int> _hash;

		public AnimalAnimationSystem(Animator animator)
		{
			_animator = animator;
			InitHash();
		}
		
		protected virtual void InitHash()
		{
			_idleHash = Animator.StringToHash("Idle");
			_moveHash = Animator.StringToHash("Move");
			_hungry = Animator.StringToHash("Hungry");
			_eat = Animator.StringToHash("Eat");
			_hash = new List<int> { _idleHash, _moveHash, _hungry, _eat };
		}
	    
		/// <summary>
		/// Sets every listed parameter except state to false, then sets state to value; a state
		/// missing from _hash is left untouched while all listed ones are cleared.
		/// </summary>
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

		public void Idle()
		{
			SetBoolState(_idleHash, true);
		}

		public void Move()
		{
			SetBoolState(_moveHash, true);
		}
		
		public void Hungry()
		{
			SetBoolState(_hungry, true);
		}

		public void Eat()
		{
			SetBoolState(_eat, true);
		}

		public void Stop()
		{
			SetBoolState(_idleHash, false);
			SetBoolState(_moveHash, false);
			SetBoolState(_hungry, false);
			SetBoolState(_eat, false);
		}
	}
}
