/*
 * Builds a typed facade over an explosion GameObject. The constructor finds the object's
 * descriptor, its main Explosion component, and a set of named particle, gizmo, physics and
 * network components, and stores them in readonly fields. Every variable, action and event exposed
 * here goes through Explosion_0: property reads and writes are forwarded to it, the three actions
 * cast their arguments and call its methods, and its Activated event is raised again from this
 * wrapper. The constructor also registers the ExplosionType and ExplosionFirePresence enum values
 * in DynamicValueDictionary under string keys. All members use Explosion_0 without null checks, so
 * they depend on construction having completed.
 */
#pragma warning disable
using System;
using UnityEngine;
using System.Linq;
using System.ComponentModel;
using Varwin.Public;
using Varwin;
using Varwin.PublicAPI;
using Varwin.Types.Explosion_ee3b4daad4d8463c90035ad165c5eae7;
using Unity.Netcode;
using ParticlesSystemLibrary;
using Varwin.Public;
using Varwin.education_vfx.Shared.VFXPhysicsOverride;
namespace Varwin.Types.Explosion_2ed58223002a435284c458ab2eb8e65d
{
	/// <summary>
	/// Derives from Wrapper and passes the same GameObject to the base constructor before any field
	/// below is filled, so the base part is set up first. Each member carries a Variable, Action or
	/// Event attribute. Its first string is the English label, and its ru and zh arguments give
	/// Russian and Chinese labels for the same member. These labels are literal strings, so
	/// renaming the C# member leaves them unchanged.
	/// </summary>
	public class ExplosionWrapper : Wrapper
    {
		//Variables
        public readonly VarwinObjectDescriptor VarwinObjectDescriptor;

		//Components
        public readonly Varwin.Types.Explosion_ee3b4daad4d8463c90035ad165c5eae7.Explosion Explosion_0;
        /// <summary>
        /// OneColorSetter_0 through OneColorSetter_26 form a run of 27 fields of one type. Each is
        /// filled from the descriptor entry whose Name exactly equals the field name. The fields
        /// are readonly and assigned only in the constructor. Each therefore keeps whatever the
        /// lookup found at construction time, or null when the descriptor had no entry with that
        /// name.
        /// </summary>
        public readonly ParticlesSystemLibrary.OneColorSetter OneColorSetter_0;
        public readonly ParticlesSystemLibrary.OneColorSetter OneColorSetter_1;
        public readonly ParticlesSystemLibrary.OneColorSetter OneColorSetter_2;
        public readonly ParticlesSystemLibrary.OneColorSetter OneColorSetter_3;
        public readonly ParticlesSystemLibrary.OneColorSetter OneColorSetter_4;
        public readonly ParticlesSystemLibrary.OneColorSetter OneColorSetter_5;
        public readonly ParticlesSystemLibrary.OneColorSetter OneColorSetter_6;
        public readonly ParticlesSystemLibrary.OneColorSetter OneColorSetter_7;
        public readonly ParticlesSystemLibrary.OneColorSetter OneColorSetter_8;
        public readonly ParticlesSystemLibrary.OneColorSetter OneColorSetter_9;
        public readonly ParticlesSystemLibrary.OneColorSetter OneColorSetter_10;
        public readonly ParticlesSystemLibrary.OneColorSetter OneColorSetter_11;
        public readonly ParticlesSystemLibrary.OneColorSetter OneColorSetter_12;
        public readonly ParticlesSystemLibrary.OneColorSetter OneColorSetter_13;
        public readonly ParticlesSystemLibrary.OneColorSetter OneColorSetter_14;
        public readonly ParticlesSystemLibrary.OneColorSetter OneColorSetter_15;
        public readonly ParticlesSystemLibrary.OneColorSetter OneColorSetter_16;
        public readonly ParticlesSystemLibrary.OneColorSetter OneColorSetter_17;
        public readonly ParticlesSystemLibrary.OneColorSetter OneColorSetter_18;
        public readonly ParticlesSystemLibrary.OneColorSetter OneColorSetter_19;
        public readonly ParticlesSystemLibrary.OneColorSetter OneColorSetter_20;
        public readonly ParticlesSystemLibrary.OneColorSetter OneColorSetter_21;
        public readonly ParticlesSystemLibrary.OneColorSetter OneColorSetter_22;
        public readonly ParticlesSystemLibrary.OneColorSetter OneColorSetter_23;
        public readonly ParticlesSystemLibrary.OneColorSetter OneColorSetter_24;
        public readonly ParticlesSystemLibrary.OneColorSetter OneColorSetter_25;
        public readonly ParticlesSystemLibrary.OneColorSetter OneColorSetter_26;
        /// <summary>
        /// ParticleSystemController_0 is a single field outside the numbered runs, resolved by the
        /// same exact-name lookup as the setters.
        /// </summary>
        public readonly ParticlesSystemLibrary.ParticleSystemController ParticleSystemController_0;
        /// <summary>
        /// From here to ParticleSpeedSetter_26 the fields come in triples: an EmissionRateSetter, a
        /// LifetimeSetter and a ParticleSpeedSetter sharing one index from 0 to 26. That gives 27
        /// of each kind and 81 fields in all. Setters with the same index are linked only by their
        /// names; the code here creates no other connection between them or with the OneColorSetter
        /// of that index.
        /// </summary>
        public readonly ParticlesSystemLibrary.EmissionRateSetter EmissionRateSetter_0;
        public readonly ParticlesSystemLibrary.LifetimeSetter LifetimeSetter_0;
        public readonly ParticlesSystemLibrary.ParticleSpeedSetter ParticleSpeedSetter_0;
        public readonly ParticlesSystemLibrary.EmissionRateSetter EmissionRateSetter_1;
        public readonly ParticlesSystemLibrary.LifetimeSetter LifetimeSetter_1;
        public readonly ParticlesSystemLibrary.ParticleSpeedSetter ParticleSpeedSetter_1;
        public readonly ParticlesSystemLibrary.EmissionRateSetter EmissionRateSetter_2;
        public readonly ParticlesSystemLibrary.LifetimeSetter LifetimeSetter_2;
        public readonly ParticlesSystemLibrary.ParticleSpeedSetter ParticleSpeedSetter_2;
        public readonly ParticlesSystemLibrary.EmissionRateSetter EmissionRateSetter_3;
        public readonly ParticlesSystemLibrary.LifetimeSetter LifetimeSetter_3;
        public readonly ParticlesSystemLibrary.ParticleSpeedSetter ParticleSpeedSetter_3;
        public readonly ParticlesSystemLibrary.EmissionRateSetter EmissionRateSetter_4;
        public readonly ParticlesSystemLibrary.LifetimeSetter LifetimeSetter_4;
        public readonly ParticlesSystemLibrary.ParticleSpeedSetter ParticleSpeedSetter_4;
        public readonly ParticlesSystemLibrary.EmissionRateSetter EmissionRateSetter_5;
        public readonly ParticlesSystemLibrary.LifetimeSetter LifetimeSetter_5;
        public readonly ParticlesSystemLibrary.ParticleSpeedSetter ParticleSpeedSetter_5;
        public readonly ParticlesSystemLibrary.EmissionRateSetter EmissionRateSetter_6;
        public readonly ParticlesSystemLibrary.LifetimeSetter LifetimeSetter_6;
        public readonly ParticlesSystemLibrary.ParticleSpeedSetter ParticleSpeedSetter_6;
        public readonly ParticlesSystemLibrary.EmissionRateSetter EmissionRateSetter_7;
        public readonly ParticlesSystemLibrary.LifetimeSetter LifetimeSetter_7;
        public readonly ParticlesSystemLibrary.ParticleSpeedSetter ParticleSpeedSetter_7;
        public readonly ParticlesSystemLibrary.EmissionRateSetter EmissionRateSetter_8;
        public readonly ParticlesSystemLibrary.LifetimeSetter LifetimeSetter_8;
        public readonly ParticlesSystemLibrary.ParticleSpeedSetter ParticleSpeedSetter_8;
        public readonly ParticlesSystemLibrary.EmissionRateSetter EmissionRateSetter_9;
        public readonly ParticlesSystemLibrary.LifetimeSetter LifetimeSetter_9;
        public readonly ParticlesSystemLibrary.ParticleSpeedSetter ParticleSpeedSetter_9;
        public readonly ParticlesSystemLibrary.EmissionRateSetter EmissionRateSetter_10;
        public readonly ParticlesSystemLibrary.LifetimeSetter LifetimeSetter_10;
        public readonly ParticlesSystemLibrary.ParticleSpeedSetter ParticleSpeedSetter_10;
        public readonly ParticlesSystemLibrary.EmissionRateSetter EmissionRateSetter_11;
        public readonly ParticlesSystemLibrary.LifetimeSetter LifetimeSetter_11;
        public readonly ParticlesSystemLibrary.ParticleSpeedSetter ParticleSpeedSetter_11;
        public readonly ParticlesSystemLibrary.EmissionRateSetter EmissionRateSetter_12;
        public readonly ParticlesSystemLibrary.LifetimeSetter LifetimeSetter_12;
        public readonly ParticlesSystemLibrary.ParticleSpeedSetter ParticleSpeedSetter_12;
        public readonly ParticlesSystemLibrary.EmissionRateSetter EmissionRateSetter_13;
        public readonly ParticlesSystemLibrary.LifetimeSetter LifetimeSetter_13;
        public readonly ParticlesSystemLibrary.ParticleSpeedSetter ParticleSpeedSetter_13;
        public readonly ParticlesSystemLibrary.EmissionRateSetter EmissionRateSetter_14;
        public readonly ParticlesSystemLibrary.LifetimeSetter LifetimeSetter_14;
        public readonly ParticlesSystemLibrary.ParticleSpeedSetter ParticleSpeedSetter_14;
        public readonly ParticlesSystemLibrary.EmissionRateSetter EmissionRateSetter_15;
        public readonly ParticlesSystemLibrary.LifetimeSetter LifetimeSetter_15;
        public readonly ParticlesSystemLibrary.ParticleSpeedSetter ParticleSpeedSetter_15;
        public readonly ParticlesSystemLibrary.EmissionRateSetter EmissionRateSetter_16;
        public readonly ParticlesSystemLibrary.LifetimeSetter LifetimeSetter_16;
        public readonly ParticlesSystemLibrary.ParticleSpeedSetter ParticleSpeedSetter_16;
        public readonly ParticlesSystemLibrary.EmissionRateSetter EmissionRateSetter_17;
        public readonly ParticlesSystemLibrary.LifetimeSetter LifetimeSetter_17;
        public readonly ParticlesSystemLibrary.ParticleSpeedSetter ParticleSpeedSetter_17;
        public readonly ParticlesSystemLibrary.EmissionRateSetter EmissionRateSetter_18;
        public readonly ParticlesSystemLibrary.LifetimeSetter LifetimeSetter_18;
        public readonly ParticlesSystemLibrary.ParticleSpeedSetter ParticleSpeedSetter_18;
        public readonly ParticlesSystemLibrary.EmissionRateSetter EmissionRateSetter_19;
        public readonly ParticlesSystemLibrary.LifetimeSetter LifetimeSetter_19;
        public readonly ParticlesSystemLibrary.ParticleSpeedSetter ParticleSpeedSetter_19;
        public readonly ParticlesSystemLibrary.EmissionRateSetter EmissionRateSetter_20;
        public readonly ParticlesSystemLibrary.LifetimeSetter LifetimeSetter_20;
        public readonly ParticlesSystemLibrary.ParticleSpeedSetter ParticleSpeedSetter_20;
        public readonly ParticlesSystemLibrary.EmissionRateSetter EmissionRateSetter_21;
        public readonly ParticlesSystemLibrary.LifetimeSetter LifetimeSetter_21;
        public readonly ParticlesSystemLibrary.ParticleSpeedSetter ParticleSpeedSetter_21;
        public readonly ParticlesSystemLibrary.EmissionRateSetter EmissionRateSetter_22;
        public readonly ParticlesSystemLibrary.LifetimeSetter LifetimeSetter_22;
        public readonly ParticlesSystemLibrary.ParticleSpeedSetter ParticleSpeedSetter_22;
        public readonly ParticlesSystemLibrary.EmissionRateSetter EmissionRateSetter_23;
        public readonly ParticlesSystemLibrary.LifetimeSetter LifetimeSetter_23;
        public readonly ParticlesSystemLibrary.ParticleSpeedSetter ParticleSpeedSetter_23;
        public readonly ParticlesSystemLibrary.EmissionRateSetter EmissionRateSetter_24;
        public readonly ParticlesSystemLibrary.LifetimeSetter LifetimeSetter_24;
        public readonly ParticlesSystemLibrary.ParticleSpeedSetter ParticleSpeedSetter_24;
        public readonly ParticlesSystemLibrary.EmissionRateSetter EmissionRateSetter_25;
        public readonly ParticlesSystemLibrary.LifetimeSetter LifetimeSetter_25;
        public readonly ParticlesSystemLibrary.ParticleSpeedSetter ParticleSpeedSetter_25;
        public readonly ParticlesSystemLibrary.EmissionRateSetter EmissionRateSetter_26;
        public readonly ParticlesSystemLibrary.LifetimeSetter LifetimeSetter_26;
        public readonly ParticlesSystemLibrary.ParticleSpeedSetter ParticleSpeedSetter_26;
        /// <summary>
        /// These four fields come from three different namespaces, but the constructor resolves
        /// them the same way, by exact entry name. A renamed descriptor entry therefore leaves the
        /// matching field null instead of failing.
        /// </summary>
        public readonly Varwin.Types.Explosion_ee3b4daad4d8463c90035ad165c5eae7.ExplosionGizmo ExplosionGizmo_0;
        public readonly Varwin.education_vfx.Shared.VFXPhysicsOverride.VFXPhysicsOverride VFXPhysicsOverride_0;
        public readonly Varwin.Types.Explosion_ee3b4daad4d8463c90035ad165c5eae7.NetworkExplosion NetworkExplosion_0;
        public readonly Unity.Netcode.NetworkObject NetworkObject_0;
		//~Components

		public ExplosionWrapper(GameObject gameObject) : base(gameObject)
		{
            // GetComponent searches only this GameObject, not its children. Every lookup after
            // this line dereferences VarwinObjectDescriptor, so the GameObject must carry one.
            // Without it the next line fails and the wrapper is never built.
            VarwinObjectDescriptor = gameObject.GetComponent<VarwinObjectDescriptor>();
            // The main component is found by type, unlike the others, which are found by name.
            // GetComponentInChildren with true searches this object and all its descendants,
            // including inactive ones, and returns the first VarwinObject it meets. That first hit
            // is cast to Explosion. If another kind of VarwinObject is found first, the cast
            // throws InvalidCastException. If none exists, the field is null and the subscription
            // at the end of the constructor throws.
            Explosion_0 = (Varwin.Types.Explosion_ee3b4daad4d8463c90035ad165c5eae7.Explosion)VarwinObjectDescriptor.GetComponentInChildren<VarwinObject>(true);
            // Each name lookup walks Components in order and takes the first entry whose Name
            // matches exactly, so with duplicate names the earlier entry wins. When nothing
            // matches, FirstOrDefault returns null, the ?. operator yields null instead of reading
            // Component, and casting null leaves the field null without an exception. An entry
            // whose Component has another type makes the explicit cast throw InvalidCastException.
            // For example, if the descriptor lists OneColorSetter_0 and OneColorSetter_2 but no
            // OneColorSetter_1, the middle field is null and the other two are set.
            OneColorSetter_0 = (ParticlesSystemLibrary.OneColorSetter)VarwinObjectDescriptor.Components.FirstOrDefault(x => x.Name == "OneColorSetter_0")?.Component;
            OneColorSetter_1 = (ParticlesSystemLibrary.OneColorSetter)VarwinObjectDescriptor.Components.FirstOrDefault(x => x.Name == "OneColorSetter_1")?.Component;
            OneColorSetter_2 = (ParticlesSystemLibrary.OneColorSetter)VarwinObjectDescriptor.Components.FirstOrDefault(x => x.Name == "OneColorSetter_2")?.Component;
            OneColorSetter_3 = (ParticlesSystemLibrary.OneColorSetter)VarwinObjectDescriptor.Components.FirstOrDefault(x => x.Name == "OneColorSetter_3")?.Component;
            OneColorSetter_4 = (ParticlesSystemLibrary.OneColorSetter)VarwinObjectDescriptor.Components.FirstOrDefault(x => x.Name == "OneColorSetter_4")?.Component;
            OneColorSetter_5 = (ParticlesSystemLibrary.OneColorSetter)VarwinObjectDescriptor.Components.FirstOrDefault(x => x.Name == "OneColorSetter_5")?.Component;
            OneColorSetter_6 = (ParticlesSystemLibrary.OneColorSetter)VarwinObjectDescriptor.Components.FirstOrDefault(x => x.Name == "OneColorSetter_6")?.Component;
            OneColorSetter_7 = (ParticlesSystemLibrary.OneColorSetter)VarwinObjectDescriptor.Components.FirstOrDefault(x => x.Name == "OneColorSetter_7")?.Component;
            OneColorSetter_8 = (ParticlesSystemLibrary.OneColorSetter)VarwinObjectDescriptor.Components.FirstOrDefault(x => x.Name == "OneColorSetter_8")?.Component;
            OneColorSetter_9 = (ParticlesSystemLibrary.OneColorSetter)VarwinObjectDescriptor.Components.FirstOrDefault(x => x.Name == "OneColorSetter_9")?.Component;
            OneColorSetter_10 = (ParticlesSystemLibrary.OneColorSetter)VarwinObjectDescriptor.Components.FirstOrDefault(x => x.Name == "OneColorSetter_10")?.Component;
            OneColorSetter_11 = (ParticlesSystemLibrary.OneColorSetter)VarwinObjectDescriptor.Components.FirstOrDefault(x => x.Name == "OneColorSetter_11")?.Component;
            OneColorSetter_12 = (ParticlesSystemLibrary.OneColorSetter)VarwinObjectDescriptor.Components.FirstOrDefault(x => x.Name == "OneColorSetter_12")?.Component;
            OneColorSetter_13 = (ParticlesSystemLibrary.OneColorSetter)VarwinObjectDescriptor.Components.FirstOrDefault(x => x.Name == "OneColorSetter_13")?.Component;
            OneColorSetter_14 = (ParticlesSystemLibrary.OneColorSetter)VarwinObjectDescriptor.Components.FirstOrDefault(x => x.Name == "OneColorSetter_14")?.Component;
            OneColorSetter_15 = (ParticlesSystemLibrary.OneColorSetter)VarwinObjectDescriptor.Components.FirstOrDefault(x => x.Name == "OneColorSetter_15")?.Component;
            OneColorSetter_16 = (ParticlesSystemLibrary.OneColorSetter)VarwinObjectDescriptor.Components.FirstOrDefault(x => x.Name == "OneColorSetter_16")?.Component;
            OneColorSetter_17 = (ParticlesSystemLibrary.OneColorSetter)VarwinObjectDescriptor.Components.FirstOrDefault(x => x.Name == "OneColorSetter_17")?.Component;
            OneColorSetter_18 = (ParticlesSystemLibrary.OneColorSetter)VarwinObjectDescriptor.Components.FirstOrDefault(x => x.Name == "OneColorSetter_18")?.Component;
            OneColorSetter_19 = (ParticlesSystemLibrary.OneColorSetter)VarwinObjectDescriptor.Components.FirstOrDefault(x => x.Name == "OneColorSetter_19")?.Component;
            OneColorSetter_20 = (ParticlesSystemLibrary.OneColorSetter)VarwinObjectDescriptor.Components.FirstOrDefault(x => x.Name == "OneColorSetter_20")?.Component;
            OneColorSetter_21 = (ParticlesSystemLibrary.OneColorSetter)VarwinObjectDescriptor.Components.FirstOrDefault(x => x.Name == "OneColorSetter_21")?.Component;
            OneColorSetter_22 = (ParticlesSystemLibrary.OneColorSetter)VarwinObjectDescriptor.Components.FirstOrDefault(x => x.Name == "OneColorSetter_22")?.Component;
            OneColorSetter_23 = (ParticlesSystemLibrary.OneColorSetter)VarwinObjectDescriptor.Components.FirstOrDefault(x => x.Name == "OneColorSetter_23")?.Component;
            OneColorSetter_24 = (ParticlesSystemLibrary.OneColorSetter)VarwinObjectDescriptor.Components.FirstOrDefault(x => x.Name == "OneColorSetter_24")?.Component;
            OneColorSetter_25 = (ParticlesSystemLibrary.OneColorSetter)VarwinObjectDescriptor.Components.FirstOrDefault(x => x.Name == "OneColorSetter_25")?.Component;
            OneColorSetter_26 = (ParticlesSystemLibrary.OneColorSetter)VarwinObjectDescriptor.Components.FirstOrDefault(x => x.Name == "OneColorSetter_26")?.Component;
            // Each lookup is independent, so the order of these assignments does not affect which
            // component a field receives. It only affects which lookup throws first if a cast
            // fails. In total the constructor scans Components 113 times (27 color setters, this
            // controller, 81 triple members and 4 trailing fields), so its cost grows with the
            // length of that list.
            ParticleSystemController_0 = (ParticlesSystemLibrary.ParticleSystemController)VarwinObjectDescriptor.Components.FirstOrDefault(x => x.Name == "ParticleSystemController_0")?.Component;
            // The triples are resolved index by index: emission rate, lifetime and speed for index
            // 0, then for index 1, and so on up to 26. A gap in the descriptor for one index nulls
            // only the field of that kind and index, and leaves its neighbours set.
            EmissionRateSetter_0 = (ParticlesSystemLibrary.EmissionRateSetter)VarwinObjectDescriptor.Components.FirstOrDefault(x => x.Name == "EmissionRateSetter_0")?.Component;
            LifetimeSetter_0 = (ParticlesSystemLibrary.LifetimeSetter)VarwinObjectDescriptor.Components.FirstOrDefault(x => x.Name == "LifetimeSetter_0")?.Component;
            ParticleSpeedSetter_0 = (ParticlesSystemLibrary.ParticleSpeedSetter)VarwinObjectDescriptor.Components.FirstOrDefault(x => x.Name == "ParticleSpeedSetter_0")?.Component;
            EmissionRateSetter_1 = (ParticlesSystemLibrary.EmissionRateSetter)VarwinObjectDescriptor.Components.FirstOrDefault(x => x.Name == "EmissionRateSetter_1")?.Component;
            LifetimeSetter_1 = (ParticlesSystemLibrary.LifetimeSetter)VarwinObjectDescriptor.Components.FirstOrDefault(x => x.Name == "LifetimeSetter_1")?.Component;
            ParticleSpeedSetter_1 = (ParticlesSystemLibrary.ParticleSpeedSetter)VarwinObjectDescriptor.Components.FirstOrDefault(x => x.Name == "ParticleSpeedSetter_1")?.Component;
            EmissionRateSetter_2 = (ParticlesSystemLibrary.EmissionRateSetter)VarwinObjectDescriptor.Components.FirstOrDefault(x => x.Name == "EmissionRateSetter_2")?.Component;
            LifetimeSetter_2 = (ParticlesSystemLibrary.LifetimeSetter)VarwinObjectDescriptor.Components.FirstOrDefault(x => x.Name == "LifetimeSetter_2")?.Component;
            ParticleSpeedSetter_2 = (ParticlesSystemLibrary.ParticleSpeedSetter)VarwinObjectDescriptor.Components.FirstOrDefault(x => x.Name == "ParticleSpeedSetter_2")?.Component;
            EmissionRateSetter_3 = (ParticlesSystemLibrary.EmissionRateSetter)VarwinObjectDescriptor.Components.FirstOrDefault(x => x.Name == "EmissionRateSetter_3")?.Component;
            LifetimeSetter_3 = (ParticlesSystemLibrary.LifetimeSetter)VarwinObjectDescriptor.Components.FirstOrDefault(x => x.Name == "LifetimeSetter_3")?.Component;
            ParticleSpeedSetter_3 = (ParticlesSystemLibrary.ParticleSpeedSetter)VarwinObjectDescriptor.Components.FirstOrDefault(x => x.Name == "ParticleSpeedSetter_3")?.Component;
            EmissionRateSetter_4 = (ParticlesSystemLibrary.EmissionRateSetter)VarwinObjectDescriptor.Components.FirstOrDefault(x => x.Name == "EmissionRateSetter_4")?.Component;
            LifetimeSetter_4 = (ParticlesSystemLibrary.LifetimeSetter)VarwinObjectDescriptor.Components.FirstOrDefault(x => x.Name == "LifetimeSetter_4")?.Component;
            ParticleSpeedSetter_4 = (ParticlesSystemLibrary.ParticleSpeedSetter)VarwinObjectDescriptor.Components.FirstOrDefault(x => x.Name == "ParticleSpeedSetter_4")?.Component;
            EmissionRateSetter_5 = (ParticlesSystemLibrary.EmissionRateSetter)VarwinObjectDescriptor.Components.FirstOrDefault(x => x.Name == "EmissionRateSetter_5")?.Component;
            LifetimeSetter_5 = (ParticlesSystemLibrary.LifetimeSetter)VarwinObjectDescriptor.Components.FirstOrDefault(x => x.Name == "LifetimeSetter_5")?.Component;
            ParticleSpeedSetter_5 = (ParticlesSystemLibrary.ParticleSpeedSetter)VarwinObjectDescriptor.Components.FirstOrDefault(x => x.Name == "ParticleSpeedSetter_5")?.Component;
            EmissionRateSetter_6 = (ParticlesSystemLibrary.EmissionRateSetter)VarwinObjectDescriptor.Components.FirstOrDefault(x => x.Name == "EmissionRateSetter_6")?.Component;
            LifetimeSetter_6 = (ParticlesSystemLibrary.LifetimeSetter)VarwinObjectDescriptor.Components.FirstOrDefault(x => x.Name == "LifetimeSetter_6")?.Component;
            ParticleSpeedSetter_6 = (ParticlesSystemLibrary.ParticleSpeedSetter)VarwinObjectDescriptor.Components.FirstOrDefault(x => x.Name == "ParticleSpeedSetter_6")?.Component;
            EmissionRateSetter_7 = (ParticlesSystemLibrary.EmissionRateSetter)VarwinObjectDescriptor.Components.FirstOrDefault(x => x.Name == "EmissionRateSetter_7")?.Component;
            LifetimeSetter_7 = (ParticlesSystemLibrary.LifetimeSetter)VarwinObjectDescriptor.Components.FirstOrDefault(x => x.Name == "LifetimeSetter_7")?.Component;
            ParticleSpeedSetter_7 = (ParticlesSystemLibrary.ParticleSpeedSetter)VarwinObjectDescriptor.Components.FirstOrDefault(x => x.Name == "ParticleSpeedSetter_7")?.Component;
            EmissionRateSetter_8 = (ParticlesSystemLibrary.EmissionRateSetter)VarwinObjectDescriptor.Components.FirstOrDefault(x => x.Name == "EmissionRateSetter_8")?.Component;
            LifetimeSetter_8 = (ParticlesSystemLibrary.LifetimeSetter)VarwinObjectDescriptor.Components.FirstOrDefault(x => x.Name == "LifetimeSetter_8")?.Component;
            ParticleSpeedSetter_8 = (ParticlesSystemLibrary.ParticleSpeedSetter)VarwinObjectDescriptor.Components.FirstOrDefault(x => x.Name == "ParticleSpeedSetter_8")?.Component;
            EmissionRateSetter_9 = (ParticlesSystemLibrary.EmissionRateSetter)VarwinObjectDescriptor.Components.FirstOrDefault(x => x.Name == "EmissionRateSetter_9")?.Component;
            LifetimeSetter_9 = (ParticlesSystemLibrary.LifetimeSetter)VarwinObjectDescriptor.Components.FirstOrDefault(x => x.Name == "LifetimeSetter_9")?.Component;
            ParticleSpeedSetter_9 = (ParticlesSystemLibrary.ParticleSpeedSetter)VarwinObjectDescriptor.Components.FirstOrDefault(x => x.Name == "ParticleSpeedSetter_9")?.Component;
            EmissionRateSetter_10 = (ParticlesSystemLibrary.EmissionRateSetter)VarwinObjectDescriptor.Components.FirstOrDefault(x => x.Name == "EmissionRateSetter_10")?.Component;
            LifetimeSetter_10 = (ParticlesSystemLibrary.LifetimeSetter)VarwinObjectDescriptor.Components.FirstOrDefault(x => x.Name == "LifetimeSetter_10")?.Component;
            ParticleSpeedSetter_10 = (ParticlesSystemLibrary.ParticleSpeedSetter)VarwinObjectDescriptor.Components.FirstOrDefault(x => x.Name == "ParticleSpeedSetter_10")?.Component;
            EmissionRateSetter_11 = (ParticlesSystemLibrary.EmissionRateSetter)VarwinObjectDescriptor.Components.FirstOrDefault(x => x.Name == "EmissionRateSetter_11")?.Component;
            LifetimeSetter_11 = (ParticlesSystemLibrary.LifetimeSetter)VarwinObjectDescriptor.Components.FirstOrDefault(x => x.Name == "LifetimeSetter_11")?.Component;
            ParticleSpeedSetter_11 = (ParticlesSystemLibrary.ParticleSpeedSetter)VarwinObjectDescriptor.Components.FirstOrDefault(x => x.Name == "ParticleSpeedSetter_11")?.Component;
            EmissionRateSetter_12 = (ParticlesSystemLibrary.EmissionRateSetter)VarwinObjectDescriptor.Components.FirstOrDefault(x => x.Name == "EmissionRateSetter_12")?.Component;
            LifetimeSetter_12 = (ParticlesSystemLibrary.LifetimeSetter)VarwinObjectDescriptor.Components.FirstOrDefault(x => x.Name == "LifetimeSetter_12")?.Component;
            ParticleSpeedSetter_12 = (ParticlesSystemLibrary.ParticleSpeedSetter)VarwinObjectDescriptor.Components.FirstOrDefault(x => x.Name == "ParticleSpeedSetter_12")?.Component;
            EmissionRateSetter_13 = (ParticlesSystemLibrary.EmissionRateSetter)VarwinObjectDescriptor.Components.FirstOrDefault(x => x.Name == "EmissionRateSetter_13")?.Component;
            LifetimeSetter_13 = (ParticlesSystemLibrary.LifetimeSetter)VarwinObjectDescriptor.Components.FirstOrDefault(x => x.Name == "LifetimeSetter_13")?.Component;
            ParticleSpeedSetter_13 = (ParticlesSystemLibrary.ParticleSpeedSetter)VarwinObjectDescriptor.Components.FirstOrDefault(x => x.Name == "ParticleSpeedSetter_13")?.Component;
            EmissionRateSetter_14 = (ParticlesSystemLibrary.EmissionRateSetter)VarwinObjectDescriptor.Components.FirstOrDefault(x => x.Name == "EmissionRateSetter_14")?.Component;
            LifetimeSetter_14 = (ParticlesSystemLibrary.LifetimeSetter)VarwinObjectDescriptor.Components.FirstOrDefault(x => x.Name == "LifetimeSetter_14")?.Component;
            ParticleSpeedSetter_14 = (ParticlesSystemLibrary.ParticleSpeedSetter)VarwinObjectDescriptor.Components.FirstOrDefault(x => x.Name == "ParticleSpeedSetter_14")?.Component;
            EmissionRateSetter_15 = (ParticlesSystemLibrary.EmissionRateSetter)VarwinObjectDescriptor.Components.FirstOrDefault(x => x.Name == "EmissionRateSetter_15")?.Component;
            LifetimeSetter_15 = (ParticlesSystemLibrary.LifetimeSetter)VarwinObjectDescriptor.Components.FirstOrDefault(x => x.Name == "LifetimeSetter_15")?.Component;
            ParticleSpeedSetter_15 = (ParticlesSystemLibrary.ParticleSpeedSetter)VarwinObjectDescriptor.Components.FirstOrDefault(x => x.Name == "ParticleSpeedSetter_15")?.Component;
            EmissionRateSetter_16 = (ParticlesSystemLibrary.EmissionRateSetter)VarwinObjectDescriptor.Components.FirstOrDefault(x => x.Name == "EmissionRateSetter_16")?.Component;
            LifetimeSetter_16 = (ParticlesSystemLibrary.LifetimeSetter)VarwinObjectDescriptor.Components.FirstOrDefault(x => x.Name == "LifetimeSetter_16")?.Component;
            ParticleSpeedSetter_16 = (ParticlesSystemLibrary.ParticleSpeedSetter)VarwinObjectDescriptor.Components.FirstOrDefault(x => x.Name == "ParticleSpeedSetter_16")?.Component;
            EmissionRateSetter_17 = (ParticlesSystemLibrary.EmissionRateSetter)VarwinObjectDescriptor.Components.FirstOrDefault(x => x.Name == "EmissionRateSetter_17")?.Component;
            LifetimeSetter_17 = (ParticlesSystemLibrary.LifetimeSetter)VarwinObjectDescriptor.Components.FirstOrDefault(x => x.Name == "LifetimeSetter_17")?.Component;
            ParticleSpeedSetter_17 = (ParticlesSystemLibrary.ParticleSpeedSetter)VarwinObjectDescriptor.Components.FirstOrDefault(x => x.Name == "ParticleSpeedSetter_17")?.Component;
            EmissionRateSetter_18 = (ParticlesSystemLibrary.EmissionRateSetter)VarwinObjectDescriptor.Components.FirstOrDefault(x => x.Name == "EmissionRateSetter_18")?.Component;
            LifetimeSetter_18 = (ParticlesSystemLibrary.LifetimeSetter)VarwinObjectDescriptor.Components.FirstOrDefault(x => x.Name == "LifetimeSetter_18")?.Component;
            ParticleSpeedSetter_18 = (ParticlesSystemLibrary.ParticleSpeedSetter)VarwinObjectDescriptor.Components.FirstOrDefault(x => x.Name == "ParticleSpeedSetter_18")?.Component;
            EmissionRateSetter_19 = (ParticlesSystemLibrary.EmissionRateSetter)VarwinObjectDescriptor.Components.FirstOrDefault(x => x.Name == "EmissionRateSetter_19")?.Component;
            LifetimeSetter_19 = (ParticlesSystemLibrary.LifetimeSetter)VarwinObjectDescriptor.Components.FirstOrDefault(x => x.Name == "LifetimeSetter_19")?.Component;
            ParticleSpeedSetter_19 = (ParticlesSystemLibrary.ParticleSpeedSetter)VarwinObjectDescriptor.Components.FirstOrDefault(x => x.Name == "ParticleSpeedSetter_19")?.Component;
            EmissionRateSetter_20 = (ParticlesSystemLibrary.EmissionRateSetter)VarwinObjectDescriptor.Components.FirstOrDefault(x => x.Name == "EmissionRateSetter_20")?.Component;
            LifetimeSetter_20 = (ParticlesSystemLibrary.LifetimeSetter)VarwinObjectDescriptor.Components.FirstOrDefault(x => x.Name == "LifetimeSetter_20")?.Component;
            ParticleSpeedSetter_20 = (ParticlesSystemLibrary.ParticleSpeedSetter)VarwinObjectDescriptor.Components.FirstOrDefault(x => x.Name == "ParticleSpeedSetter_20")?.Component;
            EmissionRateSetter_21 = (ParticlesSystemLibrary.EmissionRateSetter)VarwinObjectDescriptor.Components.FirstOrDefault(x => x.Name == "EmissionRateSetter_21")?.Component;
            LifetimeSetter_21 = (ParticlesSystemLibrary.LifetimeSetter)VarwinObjectDescriptor.Components.FirstOrDefault(x => x.Name == "LifetimeSetter_21")?.Component;
            ParticleSpeedSetter_21 = (ParticlesSystemLibrary.ParticleSpeedSetter)VarwinObjectDescriptor.Components.FirstOrDefault(x => x.Name == "ParticleSpeedSetter_21")?.Component;
            EmissionRateSetter_22 = (ParticlesSystemLibrary.EmissionRateSetter)VarwinObjectDescriptor.Components.FirstOrDefault(x => x.Name == "EmissionRateSetter_22")?.Component;
            LifetimeSetter_22 = (ParticlesSystemLibrary.LifetimeSetter)VarwinObjectDescriptor.Components.FirstOrDefault(x => x.Name == "LifetimeSetter_22")?.Component;
            ParticleSpeedSetter_22 = (ParticlesSystemLibrary.ParticleSpeedSetter)VarwinObjectDescriptor.Components.FirstOrDefault(x => x.Name == "ParticleSpeedSetter_22")?.Component;
            EmissionRateSetter_23 = (ParticlesSystemLibrary.EmissionRateSetter)VarwinObjectDescriptor.Components.FirstOrDefault(x => x.Name == "EmissionRateSetter_23")?.Component;
            LifetimeSetter_23 = (ParticlesSystemLibrary.LifetimeSetter)VarwinObjectDescriptor.Components.FirstOrDefault(x => x.Name == "LifetimeSetter_23")?.Component;
            ParticleSpeedSetter_23 = (ParticlesSystemLibrary.ParticleSpeedSetter)VarwinObjectDescriptor.Components.FirstOrDefault(x => x.Name == "ParticleSpeedSetter_23")?.Component;
            EmissionRateSetter_24 = (ParticlesSystemLibrary.EmissionRateSetter)VarwinObjectDescriptor.Components.FirstOrDefault(x => x.Name == "EmissionRateSetter_24")?.Component;
            LifetimeSetter_24 = (ParticlesSystemLibrary.LifetimeSetter)VarwinObjectDescriptor.Components.FirstOrDefault(x => x.Name == "LifetimeSetter_24")?.Component;
            ParticleSpeedSetter_24 = (ParticlesSystemLibrary.ParticleSpeedSetter)VarwinObjectDescriptor.Components.FirstOrDefault(x => x.Name == "ParticleSpeedSetter_24")?.Component;
            EmissionRateSetter_25 = (ParticlesSystemLibrary.EmissionRateSetter)VarwinObjectDescriptor.Components.FirstOrDefault(x => x.Name == "EmissionRateSetter_25")?.Component;
            LifetimeSetter_25 = (ParticlesSystemLibrary.LifetimeSetter)VarwinObjectDescriptor.Components.FirstOrDefault(x => x.Name == "LifetimeSetter_25")?.Component;
            ParticleSpeedSetter_25 = (ParticlesSystemLibrary.ParticleSpeedSetter)VarwinObjectDescriptor.Components.FirstOrDefault(x => x.Name == "ParticleSpeedSetter_25")?.Component;
            EmissionRateSetter_26 = (ParticlesSystemLibrary.EmissionRateSetter)VarwinObjectDescriptor.Components.FirstOrDefault(x => x.Name == "EmissionRateSetter_26")?.Component;
            LifetimeSetter_26 = (ParticlesSystemLibrary.LifetimeSetter)VarwinObjectDescriptor.Components.FirstOrDefault(x => x.Name == "LifetimeSetter_26")?.Component;
            ParticleSpeedSetter_26 = (ParticlesSystemLibrary.ParticleSpeedSetter)VarwinObjectDescriptor.Components.FirstOrDefault(x => x.Name == "ParticleSpeedSetter_26")?.Component;
            ExplosionGizmo_0 = (Varwin.Types.Explosion_ee3b4daad4d8463c90035ad165c5eae7.ExplosionGizmo)VarwinObjectDescriptor.Components.FirstOrDefault(x => x.Name == "ExplosionGizmo_0")?.Component;
            VFXPhysicsOverride_0 = (Varwin.education_vfx.Shared.VFXPhysicsOverride.VFXPhysicsOverride)VarwinObjectDescriptor.Components.FirstOrDefault(x => x.Name == "VFXPhysicsOverride_0")?.Component;
            NetworkExplosion_0 = (Varwin.Types.Explosion_ee3b4daad4d8463c90035ad165c5eae7.NetworkExplosion)VarwinObjectDescriptor.Components.FirstOrDefault(x => x.Name == "NetworkExplosion_0")?.Component;
            // The cast targets the Netcode NetworkObject type, so the entry named NetworkObject_0
            // must hold that component for the field to be set without an exception.
            NetworkObject_0 = (Unity.Netcode.NetworkObject)VarwinObjectDescriptor.Components.FirstOrDefault(x => x.Name == "NetworkObject_0")?.Component;
			// This subscription must come after Explosion_0 is assigned, and it is the first place
			// where a missing Explosion fails. It connects the component's Activated event to
			// ActivatedInvoke, which raises this wrapper's own Activated event. Every wrapper
			// built over the same Explosion adds its own handler, so each wrapper receives every
			// raise of the component's event.
			Explosion_0.Activated += ActivatedInvoke;

            // Each key is the enum's full type name followed by a member name, paired with the
            // boxed enum member. These Set calls run on every construction. The first three keys
            // cover the ExplosionType members Small, Medium and Big; the next two cover
            // ExplosionFirePresence. The UseValueList attributes on the action parameters below
            // refer to the short enum names ExplosionType and ExplosionFirePresence.
            DynamicValueDictionary.Set("Varwin.Types.Explosion_ee3b4daad4d8463c90035ad165c5eae7.ExplosionType.Small", Varwin.Types.Explosion_ee3b4daad4d8463c90035ad165c5eae7.ExplosionType.Small);
            DynamicValueDictionary.Set("Varwin.Types.Explosion_ee3b4daad4d8463c90035ad165c5eae7.ExplosionType.Medium", Varwin.Types.Explosion_ee3b4daad4d8463c90035ad165c5eae7.ExplosionType.Medium);
            DynamicValueDictionary.Set("Varwin.Types.Explosion_ee3b4daad4d8463c90035ad165c5eae7.ExplosionType.Big", Varwin.Types.Explosion_ee3b4daad4d8463c90035ad165c5eae7.ExplosionType.Big);
            // For fire presence only WithFire and WithoutFire are registered. These are therefore
            // the only ExplosionFirePresence values this constructor places in
            // DynamicValueDictionary.
            DynamicValueDictionary.Set("Varwin.Types.Explosion_ee3b4daad4d8463c90035ad165c5eae7.ExplosionFirePresence.WithFire", Varwin.Types.Explosion_ee3b4daad4d8463c90035ad165c5eae7.ExplosionFirePresence.WithFire);
            DynamicValueDictionary.Set("Varwin.Types.Explosion_ee3b4daad4d8463c90035ad165c5eae7.ExplosionFirePresence.WithoutFire", Varwin.Types.Explosion_ee3b4daad4d8463c90035ad165c5eae7.ExplosionFirePresence.WithoutFire);
        }
       //Variables
		[Variable("explosion force", ru: "сила взрыва", zh: "爆炸衝力")]
        public float ExplosionForce
        {
			// The wrapper caches nothing. Each read goes to Explosion_0, so the result reflects
			// changes made directly on the component as well as those made through this property.
			get => Explosion_0.ExplosionForce;
			// The float is passed through unchanged. The wrapper does no clamping or range check,
			// so a value such as -5 or float.NaN reaches Explosion_0 as is, and any limit has to
			// be enforced by that component.
			set => Explosion_0.ExplosionForce = value;
        }
		[Variable("explosion radius", ru: "радиус взрыва", zh: "爆炸半徑")]
        public float ExplosionRadius
        {
			// Follows the same pattern as ExplosionForce: the radius is read straight from
			// Explosion_0 on every access, with no copy held here.
			get => Explosion_0.ExplosionRadius;
			// Any float, including 0 or a negative radius, is forwarded unchanged. This wrapper
			// adds no validation of its own, so the meaning of such values is decided entirely
			// inside Explosion.
			set => Explosion_0.ExplosionRadius = value;
        }


		// Methods
        [Action("play", ru: "воспроизвести", zh: "播放")]
        public void Play()
        {
            // Forwards to the component with no arguments and no state check. Calling Play three
            // times in a row calls Explosion_0.Play three times; whether each call starts a new
            // explosion is decided by Explosion.
            Explosion_0.Play();
        }
        [Action("set explosion type", ru: "установить тип взрыва", zh: "設定爆炸類別")]
        public void SetExplosionType([UseValueList("ExplosionType")] object explosionType)
        {
            // The parameter is typed object so that an entry from the ExplosionType value list can
            // be passed in, and the cast unboxes it to ExplosionType. A boxed ExplosionType, such
            // as the value stored under the Medium key, unboxes cleanly. Null throws
            // NullReferenceException, and a boxed value of an unrelated type, such as a string,
            // throws InvalidCastException. In both failure cases the exception occurs before
            // Explosion_0 is called.
            Explosion_0.SetExplosionType((Varwin.Types.Explosion_ee3b4daad4d8463c90035ad165c5eae7.ExplosionType)explosionType);
        }
        [Action("set fire presence", ru: "установить наличие огня", zh: "設定火焰效果")]
        public void SetFirePresence([UseValueList("ExplosionFirePresence")] object value)
        {
            // Uses the same unboxing rule as SetExplosionType, here to ExplosionFirePresence. The
            // boxed WithFire or WithoutFire value passes. Null or an object of another type throws
            // before SetFirePresence is called, so the component's fire setting is left as it was.
            Explosion_0.SetFirePresence((Varwin.Types.Explosion_ee3b4daad4d8463c90035ad165c5eae7.ExplosionFirePresence)value);
        }

		//Events
		
        [Event("explosion activated", ru: "взрыв активирован", zh: "爆炸已啟動")]
        public event Varwin.Types.Explosion_ee3b4daad4d8463c90035ad165c5eae7.Explosion.EventHandler Activated;
        /// <summary>
        /// This is the handler attached in the constructor. Its parameterless void signature is
        /// what lets it be added to Explosion.EventHandler. The null-conditional call means nothing
        /// happens, and nothing is thrown, when no one has subscribed. Because it is public, it can
        /// also be called directly to raise Activated without the component firing its own event.
        /// </summary>
        public void ActivatedInvoke() => Activated?.Invoke();
    }
}
#pragma warning restore
