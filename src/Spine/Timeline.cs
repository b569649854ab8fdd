/*
 * Contract for an animation track applied to a skeleton between a previous and current time, with
 * an event list and a blend alpha.
 */
using System.Collections.Generic;

namespace Spine {
	public interface Timeline
	{
		void Apply(Skeleton skeleton, float lastTime, float time, List<Event> firedEvents, float alpha);
	}
}
