/*
 * Describes one menu screen as an inspector-set list of option objects plus a vertical extent.
 * MainMenu picks options by cursor row and scrolls the camera with MinY and MaxY when the menu is
 * taller than the view.
 */
using System.Collections.Generic;
using System;
using UnityEngine;

namespace NasuPinball
{
	public class Menu : MonoBehaviour
	{
		#region members

		[SerializeField]
		protected float minY;
		public float MinY
		{
			get { return minY; }
		}
		[SerializeField]
		protected float maxY;
		public float MaxY
		{
			get { return maxY; }
		}

		[SerializeField]
		List<GameObject> optionList;

		#endregion

		#region methods

		//lets us treat this class like a list of GameObjects
		public GameObject this[int index]
		{
			get { return optionList[index]; }
		}

		public int Count
		{
			get { return optionList.Count; }
		}

		public int IndexOf(GameObject gameObject)
		{
			return optionList.IndexOf(gameObject);
		}

		#endregion
	}
}
