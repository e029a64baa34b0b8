/// <summary>
/// The run's shared state: one instance that outlives scene loads. Each mode resets the level
/// fields at its start; the tutorial flags stay set for the whole run.
/// </summary>
public class GameManager {

	public static GameManager Instance = new GameManager ();

	public int rings_collected;
	public int vehicleNo;
	public bool fly, game_over, level_completed, pause;
	public bool planeOncePlay, heliOncePlay, planeOnceCheck, heliOnceCheck, planeOnceTraining, heliOnceTraining;
}
