/*
 * Refills the reactor's fuel in three timed stages on the ReactorParametrsSqript found on
 * MainCamera, and each stage also adds 2 to Radiation. Enabling the component starts a repeating
 * invoke of Fuel. Fuel advances the shared step counter and runs the stage that matches it. Once
 * step passes 3 the invoke keeps firing but does nothing, until the component is enabled again and
 * step goes back to 0.
 */
using UnityEngine;

public class UpdateEnergy : MonoBehaviour
{
  public GameObject MainCamera;
	private void OnEnable()
	{
		// Cancelling first means enabling the component a second time does not stack a second
		// repeating invoke of Fuel.
		base.CancelInvoke("Fuel");
		// Stage 1 runs 1.2 seconds after enable, stage 2 at 4.2 seconds and stage 3 at 7.2
		// seconds, all in scaled time.
		base.InvokeRepeating("Fuel", 1.2f, 3f);
		step = 0;
	}

  public void Fuel()
  {
    step++;
		if ( step == 1 ){
      UpdateFuel_1();
    }
    if ( step == 2 ){
      UpdateFuel_2();
    }
    if ( step == 3 ){
      UpdateFuel_3();
    }
  }
  /// <summary>
  /// Each stage adds a share of the gap to 100. Starting from FuelAmount 40, stage 1 adds 60/3 = 20
  /// to reach 60, stage 2 adds 40/2 = 20 to reach 80, and stage 3 adds the remaining 20 to land on
  /// exactly 100, if nothing else changes the fuel in between.
  /// </summary>
  public void UpdateFuel_1()
  {
    float missingFuel = 100f - MainCamera.GetComponent<ReactorParametrsSqript>().FuelAmount;
    MainCamera.GetComponent<ReactorParametrsSqript>().FuelAmount = MainCamera.GetComponent<ReactorParametrsSqript>().FuelAmount + missingFuel / 3f;
    MainCamera.GetComponent<ReactorParametrsSqript>().Radiation = MainCamera.GetComponent<ReactorParametrsSqript>().Radiation + 2f;
  }

  public void UpdateFuel_2()
  {
    float missingFuel = 100f - MainCamera.GetComponent<ReactorParametrsSqript>().FuelAmount;
    MainCamera.GetComponent<ReactorParametrsSqript>().FuelAmount = MainCamera.GetComponent<ReactorParametrsSqript>().FuelAmount + missingFuel / 2f;
    MainCamera.GetComponent<ReactorParametrsSqript>().Radiation = MainCamera.GetComponent<ReactorParametrsSqript>().Radiation + 2f;
  }

    public void UpdateFuel_3()
  {
    float missingFuel = 100f - MainCamera.GetComponent<ReactorParametrsSqript>().FuelAmount;
    MainCamera.GetComponent<ReactorParametrsSqript>().FuelAmount = MainCamera.GetComponent<ReactorParametrsSqript>().FuelAmount + missingFuel;
    MainCamera.GetComponent<ReactorParametrsSqript>().Radiation = MainCamera.GetComponent<ReactorParametrsSqript>().Radiation + 2f;
  }

	private int step;
}
