/*
 * Enums and a context struct for animator-state events: comparison modes, parameter types and emit
 * modes. Only the declarations appear here.
 */
using UnityEngine;

public enum EventConditionModes {
	Equal,
	NotEqual,
	GreaterThan,
	LessThan,
	GreaterEqualThan,
	LessEqualThan,
}

public enum EventConditionParamTypes {
	Int,
	Float,
	Boolean,
}

public struct EventContext {
	public int controllerId;
	public int layer;
	public int stateHash;
	public int tagHash;
	public MecanimEvent current;
}

public enum MecanimEventEmitTypes {
	Default,
	Upwards,
	Broadcast,
}
