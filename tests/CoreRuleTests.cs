/*
 * Unit checks of shared helpers that run without a Play scene. They cover SafeEvent listener lists
 * changed during a trigger, and SuperRemoveAll clearing events across an inheritance chain. They
 * also cover seeded unique index choice from RandomHelper and the elliptical range test of
 * UnityVectorHelper.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class CoreRuleTests
{
	/// <summary>
	/// Holds one SafeEvent in a private field behind a property and one in a public field, so
	/// clearing must reach both kinds of member.
	/// </summary>
	private class Owner
	{
		private SafeEvent plain = new SafeEvent();
		public SafeEvent<int> Typed = new SafeEvent<int>();

		public SafeEvent Plain
		{
			get { return plain; }
		}
	}

	/// <summary>
	/// Adds a third event at the derived level, so clearing has to reach fields declared on the
	/// base class as well as its own.
	/// </summary>
	private class DerivedOwner : Owner
	{
		private SafeEvent<string> own = new SafeEvent<string>();

		public SafeEvent<string> Own
		{
			get { return own; }
		}
	}

	[Fact]
	public void AListenerRemovedOrAddedWhileItsEventTriggersDoesNotBreakTheTrigger()
	{
		SafeEvent<int> lEvent = new SafeEvent<int>();
		List<string> lCalls = new List<string>();
		System.Action<int> lSecond = i => lCalls.Add("second");
		System.Action<int> lLate = i => lCalls.Add("late");
		System.Action<int> lFirst = null;
		lFirst = i =>
		{
			lCalls.Add("first");
			lEvent.RemoveListener(lFirst);
			lEvent.RemoveListener(lSecond);
			lEvent.AddListener(lLate);
		};
		lEvent.AddListener(lFirst);
		lEvent.AddListener(lSecond);
		lEvent.AddListener(i => lCalls.Add("third"));

		// During trigger 1 the first listener removes itself and the second listener, then adds
		// late. Second is therefore skipped, third still runs, and late waits for the next
		// trigger. Trigger 2 then runs third and late in the order they were added.
		lEvent.Trigger(1);
		Assert.Equal(new[] { "first", "third" }, lCalls);
		lCalls.Clear();
		lEvent.Trigger(2);
		Assert.Equal(new[] { "third", "late" }, lCalls);
	}

	[Fact]
	public void SuperRemoveAllEmptiesEverySafeEventTheOwnerHoldsAlsoInBaseClasses()
	{
		DerivedOwner lOwner = new DerivedOwner();
		int lCalls = 0;
		lOwner.Plain.AddListener(() => lCalls++);
		lOwner.Typed.AddListener(i => lCalls++);
		lOwner.Own.AddListener(s => lCalls++);

		lOwner.SuperRemoveAll();
		lOwner.Plain.Trigger();
		lOwner.Typed.Trigger(1);
		lOwner.Own.Trigger("x");
		Assert.Equal(0, lCalls);
	}

	[Fact]
	public void ChooseUniqueIndicesGivesDistinctIndicesInRangeRepeatablyForASeed()
	{
		RandomHelper.SeedGenerator(7);
		List<int> lChosen = RandomHelper.ChooseUniqueIndices(10, 4);
		Assert.Equal(4, lChosen.Distinct().Count());
		Assert.All(lChosen, i => Assert.InRange(i, 0, 9));
		RandomHelper.SeedGenerator(7);
		Assert.Equal(lChosen, RandomHelper.ChooseUniqueIndices(10, 4));
		// Asking for more indices than exist gives each index once (all 3 for a request of 5), and
		// asking for zero gives an empty list.
		Assert.Equal(new[] { 0, 1, 2 }, RandomHelper.ChooseUniqueIndices(3, 5).OrderBy(i => i));
		Assert.Empty(RandomHelper.ChooseUniqueIndices(3, 0));
	}

	[Fact]
	public void TheEllipticalRangeIsHalfAsTallAsItIsWide()
	{
		Vector2 lCentre = new Vector2(100f, 50f);
		// With radius 10 and ratio 0.5 the ellipse reaches 10 sideways and 5 up or down. Points
		// (110,50) and (100,45) lie on its edge and count as inside, and (100,56) is 6 up, so it
		// is outside. For (108,54), (8/10)² + (4/5)² = 0.64 + 0.64 = 1.28, which is above 1, so it
		// is outside.
		Assert.True(UnityVectorHelper.ArePointsWithinEllipticalRange(lCentre, 10f, 0.5f, new Vector2(110f, 50f)));
		Assert.True(UnityVectorHelper.ArePointsWithinEllipticalRange(lCentre, 10f, 0.5f, new Vector2(100f, 45f)));
		Assert.False(UnityVectorHelper.ArePointsWithinEllipticalRange(lCentre, 10f, 0.5f, new Vector2(100f, 56f)));
		Assert.False(UnityVectorHelper.ArePointsWithinEllipticalRange(lCentre, 10f, 0.5f, new Vector2(108f, 54f)));
	}
}
