/*
 * On Awake, hands the single dataSource to MecanimEventManager, or the dataSources array when
 * dataSource is unset. If neither is provided, it logs a message and stops.
 */
using UnityEngine;

public class MecanimEventSetupHelper : MonoBehaviour {

    public MecanimEventData dataSource;
    public MecanimEventData[] dataSources;
	
	void Awake () {
        if(dataSource == null)
        {
            if (dataSources== null || dataSources.Length == 0)
            {
                Debug.Log("Please setup data source of event system.");
                return;
            }
        }
        // When both are set, the single dataSource wins.
        if (dataSource != null)
            MecanimEventManager.SetEventDataSource(dataSource);
        else
            MecanimEventManager.SetEventDataSource(dataSources);
	}
}
