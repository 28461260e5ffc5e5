// Stand-in for the Mecanim event system: its data component, its event and the manager that keeps
// the data sources handed to it. No events are fired.
using UnityEngine;

public class MecanimEventData : MonoBehaviour { }

public class MecanimEvent { }

public static class MecanimEventManager
{
	static MecanimEventData[] eventDataSources = new MecanimEventData[0];

	/// <summary>The data sources handed on last.</summary>
	public static MecanimEventData[] EventDataSources { get { return eventDataSources; } }

	public static void SetEventDataSource(MecanimEventData dataSource)
	{
		eventDataSources = new[] { dataSource };
	}

	public static void SetEventDataSource(MecanimEventData[] dataSources)
	{
		eventDataSources = dataSources;
	}
}
