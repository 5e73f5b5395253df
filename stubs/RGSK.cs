// Stand-in for RGSK's RaceManager, as far as the race scripts call it: its settings, SpawnRacers and StartRace.
using UnityEngine;

namespace RGSK
{
	public class RaceManager : MonoBehaviour
	{
		public bool tyaga, drag, tugofwarANDdrag, raceMult, TagOnline;
		public int UrovenRacers;
		public int MoneyForLevel, RPForLevel, MoneyForLevelMult, RPForLevelMult;
		public bool car1 = true, car2 = true, car3 = true, car4 = true, car5 = true, car6 = true, car7 = true, car8 = true, car9 = true, car10 = true;
		public GameObject playerCar;
		public GameObject[] opponentCars = new GameObject[2];
		public Transform[] spawnpoints;
		[System.NonSerialized] bool started;

		/// <summary>The player at the first point tagged Player, each opponent at a further point tagged Opponent1,
		/// Opponent2, ...; nobody has control until StartRace, and a car placed after it has control at once.</summary>
		public void SpawnRacers()
		{
			Place(playerCar, 0, "Player");
			for (int i = 0; i < opponentCars.Length && i + 1 < spawnpoints.Length; i++)
				if (opponentCars[i]) Place(opponentCars[i], i + 1, "Opponent" + (i + 1));
		}

		void Place(GameObject prefab, int point, string tag)
		{
			var car = (GameObject)Instantiate(prefab, spawnpoints[point].position, spawnpoints[point].rotation);
			car.tag = tag;
			car.GetComponent<RCC_CarControllerV3>().canControl = started;
		}

		/// <summary>Gives control to every car of the race in the scene: the one tagged Player and each tagged Opponent.</summary>
		public void StartRace()
		{
			started = true;
			foreach (var car in FindObjectsOfType<RCC_CarControllerV3>())
				if (car.tag == "Player" || car.tag.StartsWith("Opponent")) car.canControl = true;
		}
	}
}
