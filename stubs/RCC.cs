// Stand-in for Realistic Car Controller as far as the scripts call it; it does not drive, the host moves the body.
using System.Collections.Generic;
using UnityEngine;

public class RCC_WheelCollider : MonoBehaviour
{
	public WheelCollider wheelCollider;
	public Material dirtMaterial;
	public Material glassMaterial;
}

public class RCC_CarControllerV3 : MonoBehaviour
{
	public bool canControl = true;
	public bool engineRunning = true;
	public bool AIController;
	public bool automaticGear = true;
	public bool neutral;
	public float brakeInput;
	public float engineTorque = 2000f;
	public float maxspeed = 180f;
	public float gearShiftingDelay = 0.5f;
	public RCC_WheelCollider FrontLeftWheelCollider, FrontRightWheelCollider, RearLeftWheelCollider, RearRightWheelCollider;

	/// <summary>Stops the engine.</summary>
	public void KillEnginem() => engineRunning = false;
}

public class RCC_AICarController : MonoBehaviour { }

public class RCC_NGUIDashboardDisplay : MonoBehaviour { }

public class RCC_Camera : MonoBehaviour
{
	public enum CameraMode { TPS, FPS, WHEEL, FIXED, CINEMATIC, TOP, TPShigher }
	public CameraMode cameraMode;
	public RCC_CarControllerV3 playerCar;
	public bool fastCam;

	public void SetPlayerCar(GameObject car) => playerCar = car.GetComponent<RCC_CarControllerV3>();

	/// <summary>Steps to the next camera mode.</summary>
	public void ChangeCamera() => cameraMode = (CameraMode)(((int)cameraMode + 1) % System.Enum.GetValues(typeof(CameraMode)).Length);
}

public class RCC_GroundMaterials
{
	public class GroundMaterialFrictions { public float forwardStiffness = 1f, sidewaysStiffness = 1f; }

	static RCC_GroundMaterials instance;
	static RCC_GroundMaterials() { EngineHost.Resetting += () => instance = null; }
	public static RCC_GroundMaterials Instance => instance ??= new RCC_GroundMaterials();

	/// <summary>Six ground slots: asphalt, grass, sand, dirt, river, hard sand.</summary>
	public GroundMaterialFrictions[] frictions = { new GroundMaterialFrictions(), new GroundMaterialFrictions(), new GroundMaterialFrictions(),
		new GroundMaterialFrictions(), new GroundMaterialFrictions(), new GroundMaterialFrictions() };
}

public class RCC_Settings
{
	static RCC_Settings instance;
	static RCC_Settings() { EngineHost.Resetting += () => instance = null; }
	public static RCC_Settings Instance => instance ??= new RCC_Settings();
	public bool useAccelerometerForSteering;
}

public class RCC_MobileButtons : MonoBehaviour
{
	public GameObject handbrakeButton;

	/// <summary>Reads HANDB: 1 hides the handbrake button, anything else shows it.</summary>
	public void OnEnable()
	{
		if (handbrakeButton) handbrakeButton.SetActive(PlayerPrefs.GetInt("HANDB") != 1);
	}
}
