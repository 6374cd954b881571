/*
 * Two tests of rooms, each starting fresh at the main menu. The first checks that the menu's
 * backdrop room holds the tagged player, that the player's interaction volume belongs to that
 * room, and that the player stands at the volume's enter coordinate. The second switches to the
 * hallway entrance and walks through a doorway into the living room.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class RoomTests
{
	[Fact]
	public void TheMenuBackdropIsARoomWithThePlayerInItsActivity()
	{
		GameHandler gh = Start.ToMainMenu();
		// Either of the two rooms is accepted as the backdrop.
		Assert.Contains(gh.CurrentRoom.name, new[] { "BathRoom", "Kitchen" });
		GameObject player = GameObject.FindGameObjectWithTag("Player");
		Assert.Same(gh.CurrentRoomScript.player, player);
		BaseVolume volume = player.GetComponent<PlayerInput>().interactionVolume.GetComponent<BaseVolume>();
		Assert.Contains(volume, gh.CurrentRoom.GetComponentsInChildren<BaseVolume>());
		Assert.Equal(volume.enterCoord.transform.position, player.transform.position);
		Assert.False(Start.Logged("Exception"));
	}

	[Fact]
	public void WalkingThroughADoorwayEntersTheNextRoomAtItsSpawnPoint()
	{
		GameHandler gh = Start.ToMainMenu();
		// The menu has no HUD to show the rooms' first-visit narration.
		gh.NarrationTextRef.firstEnteredHCheck = gh.NarrationTextRef.firstEnteredLRCheck = true;
		gh.RemoveCurrentRoom();
		// Game time runs after the backdrop is removed and before the hallway is loaded.
		EngineHost.Run(0.1f);
		gh.SwitchRoom("Hallway", "Entrance");
		Assert.Equal(EngineHost.Find("SpawnEntrance").transform.position, gh.CurrentRoomScript.player.transform.position);

		// Up for 0.4 s, then left until the room changes; Run with a condition returns true once
		// the condition holds within 3 s.
		EngineHost.Hold("Vertical", 1f);
		EngineHost.Run(0.4f);
		EngineHost.Release("Vertical");
		EngineHost.Hold("Horizontal", -1f);
		Assert.True(EngineHost.Run(3f, () => gh.CurrentRoom.name == "LivingRoom"));
		EngineHost.Release("Horizontal");
		Vector3 spawn = EngineHost.Find("SpawnHallway").transform.position;
		// The player arrives by walking, so a 0.2 distance is allowed here instead of the exact
		// match used at the entrance.
		Assert.True(Vector3.Distance(spawn, gh.CurrentRoomScript.player.transform.position) < 0.2f);
	}
}
