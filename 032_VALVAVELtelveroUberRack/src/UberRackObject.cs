/*
 * Represents one processing object placed on a grid inside a virtual device, holds its state
 * variables, and builds the right subclass for a numeric class ID. A static table maps each class
 * ID to its position in UberRackTables. That position supplies the object's name and the class IDs
 * of its state variables, and it is packed into the object's address together with the column and
 * row. At construction, every state variable gets a value-transform hook plus attach and detach
 * callbacks. The callbacks count sensor attachments and send a network subscribe when the count
 * leaves zero and an unsubscribe when it returns to zero. Other members send all values in one
 * message, record incoming subscriptions on the rack device, pass a lock flag down to child
 * objects, manage one edit form, and look up groups of related state variable IDs.
 */
namespace VALVAVEL.telvero.UberRack
{
   using System;
   using System.Collections;
   using VALVAVEL.telvero.UberRack;
   using Foundation;
   using Foundation.Interfaces;
   using TELTANEX.VALRIBEX.Storage;
   using Networking;
   using Utilities;
   
   /// <summary>
   /// Marked serializable so instances can go through binary serialization; instance fields flagged
   /// NonSerialized, such as the edit form, are left out of the stream.
   /// </summary>
   [Serializable()]
   public class UberRackObject : TELTANEX.VALRIBEX.Storage.Object, Foundation.Interfaces.IHiddenProperties
   {
      /// <summary>
      /// Broad kinds reported by the virtual Type property; this class reports None, and subclasses
      /// pick a member.
      /// </summary>
      public enum ObjectType
      {
         /// <summary>
         /// None is set to -1 so that the first real kind, RTA, takes 0 and the rest count upward
         /// from there in declaration order.
         /// </summary>
         None = -1,
         RTA,
         InputMixer,
         InputRouter,
         GEQ,
         PEQ9,
         Gate,
         Compressor,
         AGC,
         DeEss,
         AFS,
         Notch,
         AutoWarmth,
         SubH,
         InputDelay,
         MidMixer,
         MidRouter,
         Crossover,
         PEQ6,
         Wire,
         Limiter,
         OutputDelay,
         Output
      }

      /// <summary>
      /// The first 22 entries line up by position with the ObjectType members RTA through Output,
      /// so a cast of a non-None Type to int lands on the matching image; eight numbered images
      /// follow after those 22, and some file names repeat for kinds that share an image.
      /// </summary>
      public static System.String[] ObjectImageName = new System.String[] { "RTA.png", "mixer.png", "router.png", "GEQ.png", "9bandPEQ.png", "gate.png", "comp.png", "AGC.png", "de-ess.png", "AFS.png", "notch.png", "autowarm.png", "sub-H.png", "delay.png", 
                                                                              "mixer.png", "router.png", "band-pass.png", "6bandPEQ.png", "wire.png", "pklimiter.png", "delay.png", "output.png", "1.png", "2.png", "3.png", "4.png", "5.png", 
                                                                              "6.png", "7.png", "8.png" };
      /// <summary>
      /// Four connection bytes that all start at 255 and are copied by Assign; InRoute and OutRoute
      /// feed VDInput and VDOutput, which stay false until a value below 128 is stored.
      /// </summary>
      public System.Byte InObject = 255;
      public System.Byte OutObject = 255;
      public System.Byte InRoute = 255;
      public System.Byte OutRoute = 255;
      
      /// <summary>
      /// Maps each entry of UberRackTables.ObjTypes to its array position; GetIndex and Index read
      /// it, and the static constructor fills it once before any instance or static member of the
      /// class is used.
      /// </summary>
      [System.NonSerialized()]
      private static Hashtable _ClassIdIndexTable = null; //classId , index

      /// <summary>
      /// Runs once per process; it rebuilds the index table from UberRackTables.ObjTypes so that
      /// class ID lookups work even though the field is flagged NonSerialized.
      /// </summary>
      static UberRackObject()
      {
         _ClassIdIndexTable = null;
         // The capacity of twice the entry count is only a sizing hint; Hashtable.Add throws
         // ArgumentException on a repeated key, so every entry in ObjTypes must be distinct or
         // type initialization fails.
         _ClassIdIndexTable = new Hashtable(2 * UberRackTables.ObjTypes.Length);
         for (int x = 0; x < UberRackTables.ObjTypes.Length; x++)
            _ClassIdIndexTable.Add(UberRackTables.ObjTypes[x], x);
      }

      /// <summary>
      /// Packs the class's table position into bits 16 and up, the column into bits 8 to 15 and the
      /// row into bits 0 to 7 of the address; for example, position 3, column 2 and row 5 give
      /// 0x00030205, and GetColumn and GetRow read 2 and 5 back out of it.
      /// </summary>
      public UberRackObject(System.UInt16 classID, System.Byte col, System.Byte row, TELTANEX.VALRIBEX.Storage.VirtualDevice vd)
         : base(classID, ((uint)GetIndex(classID) << 16) | ((uint)col << 8) | row, vd)
      {
         // The display name comes from the same table row as the state variable list, so both
         // depend on GetIndex finding the class ID.
         Name = UberRackTables.ObjNames[GetIndex(classID)];
         UberRackSV sv = null;
         // Each position x in the state variable class list becomes the new state variable's ID,
         // so the IDs run 0, 1, 2 and so on in table order, and other code can address a variable
         // by its position.
         for (System.UInt16 x = 0; x < UberRackTables.ObjSvTypes[Index].Length; x++)
         {
            sv = UberRackSV.GetInstance(this, (System.UInt16)UberRackTables.ObjSvTypes[GetIndex(classID)][x], x);
            // All three handlers are attached to each state variable here; Dispose removes all
            // three, while SuspendSVValidation and RestoreSVValidation toggle only the transform
            // hook.
            sv.ValueTransformEvent += new SvValueTransformHandler(ValidateSVs);
            sv.SvAttached += new SvAttachHandler(SvAttached);
            sv.SvDetached += new SvAttachHandler(SvDetached);
            StateVariables.Add(sv);
         }

         // Both calls are virtual and run from the base constructor, so a subclass override
         // executes before that subclass's own constructor body and cannot rely on fields that the
         // body sets.
         RevertToACDefaults();
         InitializeBuddyList();
      }
      /// <summary>
      /// Copy constructor; it copies the base state and the four connection bytes, then rebuilds
      /// the state variable list from copies of the source object's variables and re-runs the buddy
      /// list hook.
      /// </summary>
      public UberRackObject(UberRackObject obj) : base(obj)
      {
         base.Assign(obj);
         // Assign is virtual and already calls base.Assign, so the base fields are assigned twice
         // here; the second pass adds the four connection bytes.
         Assign(obj);

         // Empties whatever the list holds after the base copy and the Assign calls, so the result
         // ends up with exactly one copy of each source state variable, in the source's order.
         StateVariables.Clear();
         foreach (UberRackSV sv in obj.StateVariables.Collection)
         {
            StateVariables.Add(UberRackSV.Copy(sv));
         }
         // Gives a subclass the chance to rebuild its groups of related state variable IDs for the
         // copy, because the field is not copied from the source.
         InitializeBuddyList();
      }

      /// <summary>
      /// Casts the argument to UberRackObject, so passing any other Object subclass throws
      /// InvalidCastException after base.Assign has already run.
      /// </summary>
      public override void Assign(TELTANEX.VALRIBEX.Storage.Object o)
      {
         base.Assign(o);
         InObject = ((UberRackObject)o).InObject;
         OutObject = ((UberRackObject)o).OutObject;
         InRoute = ((UberRackObject)o).InRoute;
         OutRoute = ((UberRackObject)o).OutRoute;
      }



      /// <summary>
      /// Detaches the handlers wired in the constructor, closes any open edit form, and then hands
      /// over to the base Dispose.
      /// </summary>
      public override void Dispose()
      {
         foreach (UberRackSV sv in StateVariables.Collection)
         {
            // Removal works with a freshly created delegate because delegates compare equal when
            // target and method match; removing a handler that is not attached does nothing.
            sv.ValueTransformEvent -= new SvValueTransformHandler(ValidateSVs);
            sv.SvAttached -= new SvAttachHandler(SvAttached);
            sv.SvDetached -= new SvAttachHandler(SvDetached);
         }

         if (_Form != null)
         {
            // The form is closed through Invoke when called off its UI thread, because Windows
            // Forms controls must be closed on the thread that created them.
            if (_Form.InvokeRequired)
               _Form.Invoke(new TELTANEX.VALRIBEX.Controls.VoidNoParameters(_Form.Close));
            else
               _Form.Close();

            // Clearing the reference keeps a later CloseForm or Dispose from closing the same form
            // a second time.
            _Form = null;
         }

         base.Dispose();
      }

      /// <summary>
      /// Hook that the constructor calls to load default values; this class leaves it empty, so
      /// objects without an override keep whatever values their state variables start with.
      /// </summary>
      public virtual void RevertToACDefaults()
      {
      }

      /// <summary>
      /// Returns 0 for every state variable ID; subclasses override it to give per-variable rights.
      /// </summary>
      public virtual System.Byte GetDefaultAccessRights(System.UInt16 svid)
      {
         return 0;
      }

      /// <summary>
      /// Detaches the transform hook from every state variable, so values are stored untransformed
      /// until RestoreSVValidation runs; calling it twice is harmless because removing an absent
      /// delegate does nothing.
      /// </summary>
      public void SuspendSVValidation()
      {
         foreach (UberRackSV sv in StateVariables.Collection)
         {
            sv.ValueTransformEvent -= new SvValueTransformHandler(ValidateSVs);
         }
      }

      /// <summary>
      /// Re-attaches the hook to every state variable; calling it without a matching Suspend
      /// attaches a second copy, and ValidateSVs then runs twice per change, so calls must be
      /// paired.
      /// </summary>
      public void RestoreSVValidation()
      {
         foreach (UberRackSV sv in StateVariables.Collection)
         {
            sv.ValueTransformEvent += new SvValueTransformHandler(ValidateSVs);
         }
      }

      /// <summary>
      /// Transform hook raised through ValueTransformEvent; the value it returns replaces the
      /// incoming one, and this class returns the value unchanged.
      /// </summary>
      public virtual System.Object ValidateSVs(System.Object val, StateVariable sv)
      {
         return val;
      }

      /// <summary>
      /// Number of sensor-flagged state variables currently attached; the subscribe and unsubscribe
      /// messages fire only on the moves between 0 and 1.
      /// </summary>
      protected int _AttachedSensorCount;
      /// <summary>
      /// Counts only variables whose Flags include SVFlags.Sensor; others return at once and never
      /// touch the counter.
      /// </summary>
      public virtual void SvAttached(System.Object Sender, TELTANEX.VALRIBEX.Storage.StateVariable sv, System.Int32 count)
      {
         if ((sv.Flags & SVFlags.Sensor) == 0) return;

         _AttachedSensorCount++;
         // Only the first sensor attachment sends a subscribe-all for this object's IQAddress; if
         // the node is offline or Messaging is null at that moment, no message is sent and the
         // counter still rises.
         if ((_AttachedSensorCount == 1) && (Node.Online) && (Messaging != null))
         {
            Messaging.SendSvSubscribeAll(Messaging.MyAddress,
                                             UberRackVirtualDevice._Index,
                                             (ushort)(byte)eSvs.ObjSV_Reserved,
                                             true, IQAddress, Messaging.MyAddress);
         }
      }
      /// <summary>
      /// Mirrors SvAttached for sensor-flagged variables only, so the counter stays balanced when
      /// every attach has a matching detach.
      /// </summary>
      public virtual void SvDetached(System.Object Sender, TELTANEX.VALRIBEX.Storage.StateVariable sv, System.Int32 count)
      {
         if ((sv.Flags & SVFlags.Sensor) == 0) return;

         _AttachedSensorCount--;
         // The unsubscribe-all is sent only when the last sensor detaches and the node is online
         // with Messaging set; for example, attaching two sensors and detaching one sends nothing
         // on the detach.
         if ((_AttachedSensorCount == 0) && (Node.Online) && (Messaging != null))
         {
            Messaging.SendSvUnSubscribeAll(Messaging.MyAddress,
                                             UberRackVirtualDevice._Index,
                                             IQAddress, Messaging.MyAddress);
         }
      }
      /// <summary>
      /// Sends the same subscribe-all message again whenever at least one sensor is attached, which
      /// lets a caller restore the subscription after the first attachment happened while no
      /// message could be sent.
      /// </summary>
      public void ResetSubscriptions()
      {
         if ((_AttachedSensorCount > 0) && (Node.Online) && (Messaging != null))
         {
            Messaging.SendSvSubscribeAll(Messaging.MyAddress,
                                             UberRackVirtualDevice._Index,
                                             (ushort)(byte)eSvs.ObjSV_Reserved,
                                             true, IQAddress, Messaging.MyAddress);
         }
      }

      /// <summary>
      /// Factory that returns the subclass matching a class ID; groups of IDs that differ only in
      /// channel count share one subclass, and the constructor receives the ID so it can choose its
      /// own table row.
      /// </summary>
      public static UberRackObject GetInstance(System.UInt16 classID, System.Byte col, System.Byte row, TELTANEX.VALRIBEX.Storage.VirtualDevice vd)
      {
         switch ((UberRackTables.eObjTypes)classID)
         {
            case UberRackTables.eObjTypes.ObjClassWire: { WireUberRackObject obj = new WireUberRackObject(classID, col, row, vd); return obj; }
            case UberRackTables.eObjTypes.ObjClassInputMixer: { InputMixerUberRackObject obj = new InputMixerUberRackObject(classID, col, row, vd); return obj; }
            case UberRackTables.eObjTypes.ObjClassInputRouter: { InputRouterUberRackObject obj = new InputRouterUberRackObject(classID, col, row, vd); return obj; }
            case UberRackTables.eObjTypes.ObjClassShowGEQ31Mono:
            case UberRackTables.eObjTypes.ObjClassShowGEQ31Stereo:
            case UberRackTables.eObjTypes.ObjClassShowGEQ31Tri:
            case UberRackTables.eObjTypes.ObjClassShowGEQ31Quad: { ShowGEQ31UberRackObject obj = new ShowGEQ31UberRackObject(classID, col, row, vd); return obj; }
            case UberRackTables.eObjTypes.ObjClassGEQ31Mono:
            case UberRackTables.eObjTypes.ObjClassGEQ31Stereo:
            case UberRackTables.eObjTypes.ObjClassGEQ31Tri:
            case UberRackTables.eObjTypes.ObjClassGEQ31Quad: { GEQ31UberRackObject obj = new GEQ31UberRackObject(classID, col, row, vd); return obj; }
            case UberRackTables.eObjTypes.ObjClassPEQ9BandMono:
            case UberRackTables.eObjTypes.ObjClassPEQ9BandStereo:
            case UberRackTables.eObjTypes.ObjClassPEQ9BandTri:
            case UberRackTables.eObjTypes.ObjClassPEQ9BandQuad: { PEQ9BandUberRackObject obj = new PEQ9BandUberRackObject(classID, col, row, vd); return obj; }
            case UberRackTables.eObjTypes.ObjClassAGCMono:
            case UberRackTables.eObjTypes.ObjClassAGCStereo:
            case UberRackTables.eObjTypes.ObjClassAGCTri:
            case UberRackTables.eObjTypes.ObjClassAGCQuad:
            case UberRackTables.eObjTypes.ObjClassAGCPent:
            case UberRackTables.eObjTypes.ObjClassAGCSix:
            case UberRackTables.eObjTypes.ObjClassAGCSept:
            case UberRackTables.eObjTypes.ObjClassAGCOct: { AGCUberRackObject obj = new AGCUberRackObject(classID, col, row, vd); return obj; }
            case UberRackTables.eObjTypes.ObjClassIINotchMono:
            case UberRackTables.eObjTypes.ObjClassIINotchStereo:
            case UberRackTables.eObjTypes.ObjClassIINotchTri:
            case UberRackTables.eObjTypes.ObjClassIINotchQuad: { NotchUberRackObject obj = new NotchUberRackObject(classID, col, row, vd); return obj; }
            case UberRackTables.eObjTypes.ObjClassCompMono:
            case UberRackTables.eObjTypes.ObjClassCompStereo:
            case UberRackTables.eObjTypes.ObjClassCompTri:
            case UberRackTables.eObjTypes.ObjClassCompQuad:
            case UberRackTables.eObjTypes.ObjClassCompPent:
            case UberRackTables.eObjTypes.ObjClassCompSix:
            case UberRackTables.eObjTypes.ObjClassCompSept:
            case UberRackTables.eObjTypes.ObjClassCompOct: { CompUberRackObject obj = new CompUberRackObject(classID, col, row, vd); return obj; }
            case UberRackTables.eObjTypes.ObjClassIIGateMono:
            case UberRackTables.eObjTypes.ObjClassIIGateStereo:
            case UberRackTables.eObjTypes.ObjClassIIGateTri:
            case UberRackTables.eObjTypes.ObjClassIIGateQuad:
            case UberRackTables.eObjTypes.ObjClassIIGatePent:
            case UberRackTables.eObjTypes.ObjClassIIGateSix:
            case UberRackTables.eObjTypes.ObjClassIIGateSept:
            case UberRackTables.eObjTypes.ObjClassIIGateOct: { GateUberRackObject obj = new GateUberRackObject(classID, col, row, vd); return obj; }
            case UberRackTables.eObjTypes.ObjClassIIDeEssMono:
            case UberRackTables.eObjTypes.ObjClassIIDeEssStereo:
            case UberRackTables.eObjTypes.ObjClassIIDeEssTri:
            case UberRackTables.eObjTypes.ObjClassIIDeEssQuad: { DeEssUberRackObject obj = new DeEssUberRackObject(classID, col, row, vd); return obj; }
            case UberRackTables.eObjTypes.ObjClassOILimMono:
            case UberRackTables.eObjTypes.ObjClassOILimStereo:
            case UberRackTables.eObjTypes.ObjClassOILimTri:
            case UberRackTables.eObjTypes.ObjClassOILimQuad:
            case UberRackTables.eObjTypes.ObjClassOILimPent:
            case UberRackTables.eObjTypes.ObjClassOILimSix:
            case UberRackTables.eObjTypes.ObjClassOILimSept:
            case UberRackTables.eObjTypes.ObjClassOILimOct: { LimiterUberRackObject obj = new LimiterUberRackObject(classID, col, row, vd); return obj; }
            case UberRackTables.eObjTypes.ObjClassSubHMono:
            case UberRackTables.eObjTypes.ObjClassSubHStereo:
            case UberRackTables.eObjTypes.ObjClassSubHTri:
            case UberRackTables.eObjTypes.ObjClassSubHQuad:
            case UberRackTables.eObjTypes.ObjClassSubHPent:
            case UberRackTables.eObjTypes.ObjClassSubHSix:
            case UberRackTables.eObjTypes.ObjClassSubHSept:
            case UberRackTables.eObjTypes.ObjClassSubHOct: { SubHarmonicUberRackObject obj = new SubHarmonicUberRackObject(classID, col, row, vd); return obj; }
            case UberRackTables.eObjTypes.ObjClassIIAFB12Mono:
            case UberRackTables.eObjTypes.ObjClassIIAFB12Stereo:
            case UberRackTables.eObjTypes.ObjClassIIAFB12Tri:
            case UberRackTables.eObjTypes.ObjClassIIAFB12Quad: { AFB12UberRackObject obj = new AFB12UberRackObject(classID, col, row, vd); return obj; }
            case UberRackTables.eObjTypes.ObjClass680InDelayMono:
            case UberRackTables.eObjTypes.ObjClass680InDelayStereo:
            case UberRackTables.eObjTypes.ObjClass680InDelayTri:
            case UberRackTables.eObjTypes.ObjClass680InDelayQuad: { Delay680InUberRackObject obj = new Delay680InUberRackObject(classID, col, row, vd); return obj; }
            case UberRackTables.eObjTypes.ObjClassMidMixerMono:
            case UberRackTables.eObjTypes.ObjClassMidMixerStereo:
            case UberRackTables.eObjTypes.ObjClassMidMixerTri:
            case UberRackTables.eObjTypes.ObjClassMidMixerQuad:
            case UberRackTables.eObjTypes.ObjClassMidMixerPent:
            case UberRackTables.eObjTypes.ObjClassMidMixerSix:
            case UberRackTables.eObjTypes.ObjClassMidMixerSept:
            case UberRackTables.eObjTypes.ObjClassMidMixerOct: { MidMixerUberRackObject obj = new MidMixerUberRackObject(classID, col, row, vd); return obj; }
            case UberRackTables.eObjTypes.ObjClassMidRouterMono:
            case UberRackTables.eObjTypes.ObjClassMidRouterStereo:
            case UberRackTables.eObjTypes.ObjClassMidRoutertri:
            case UberRackTables.eObjTypes.ObjClassMidRouterQuad:
            case UberRackTables.eObjTypes.ObjClassMidRouterPent:
            case UberRackTables.eObjTypes.ObjClassMidRouterSix:
            case UberRackTables.eObjTypes.ObjClassMidRouterSept:
            case UberRackTables.eObjTypes.ObjClassMidRouterOct: { MidRouterUberRackObject obj = new MidRouterUberRackObject(classID, col, row, vd); return obj; }
            case UberRackTables.eObjTypes.ObjClass0DelayMono: { Delay0UberRackObject obj = new Delay0UberRackObject(classID, col, row, vd); return obj; }
            case UberRackTables.eObjTypes.ObjClass85DelayMono:
            case UberRackTables.eObjTypes.ObjClass85DelayStereo:
            case UberRackTables.eObjTypes.ObjClass85DelayTri:
            case UberRackTables.eObjTypes.ObjClass85DelayQuad:
            case UberRackTables.eObjTypes.ObjClass85DelayPent:
            case UberRackTables.eObjTypes.ObjClass85DelaySix:
            case UberRackTables.eObjTypes.ObjClass85DelaySept:
            case UberRackTables.eObjTypes.ObjClass85DelayOct: { Delay85UberRackObject obj = new Delay85UberRackObject(classID, col, row, vd); return obj; }
            case UberRackTables.eObjTypes.ObjClass170DelayMono:
            case UberRackTables.eObjTypes.ObjClass170DelayStereo:
            case UberRackTables.eObjTypes.ObjClass170DelayTri:
            case UberRackTables.eObjTypes.ObjClass170DelayQuad:
            case UberRackTables.eObjTypes.ObjClass170DelayPent:
            case UberRackTables.eObjTypes.ObjClass170DelaySix:
            case UberRackTables.eObjTypes.ObjClass170DelaySept:
            case UberRackTables.eObjTypes.ObjClass170DelayOct: { Delay170UberRackObject obj = new Delay170UberRackObject(classID, col, row, vd); return obj; }
            case UberRackTables.eObjTypes.ObjClass340DelayMono:
            case UberRackTables.eObjTypes.ObjClass340DelayStereo:
            case UberRackTables.eObjTypes.ObjClass340DelayTri:
            case UberRackTables.eObjTypes.ObjClass340DelayQuad: { Delay340UberRackObject obj = new Delay340UberRackObject(classID, col, row, vd); return obj; }
            case UberRackTables.eObjTypes.ObjClass680DelayMono:
            case UberRackTables.eObjTypes.ObjClass680DelayStereo: { Delay680UberRackObject obj = new Delay680UberRackObject(classID, col, row, vd); return obj; }
            case UberRackTables.eObjTypes.ObjClass1360DelayMono: { Delay1360UberRackObject obj = new Delay1360UberRackObject(classID, col, row, vd); return obj; }
            case UberRackTables.eObjTypes.ObjClassAutoWarmth1:
            case UberRackTables.eObjTypes.ObjClassAutoWarmth2:
            case UberRackTables.eObjTypes.ObjClassAutoWarmth3:
            case UberRackTables.eObjTypes.ObjClassAutoWarmth4:
            case UberRackTables.eObjTypes.ObjClassAutoWarmth5:
            case UberRackTables.eObjTypes.ObjClassAutoWarmth6:
            case UberRackTables.eObjTypes.ObjClassAutoWarmth7:
            case UberRackTables.eObjTypes.ObjClassAutoWarmth8: { AutoWarmthUberRackObject obj = new AutoWarmthUberRackObject(classID, col, row, vd); return obj; }
            case UberRackTables.eObjTypes.ObjClassPostPEQ6BandMono:
            case UberRackTables.eObjTypes.ObjClassPostPEQ6BandStereo:
            case UberRackTables.eObjTypes.ObjClassPostPEQ6BandTri:
            case UberRackTables.eObjTypes.ObjClassPostPEQ6BandQuad:
            case UberRackTables.eObjTypes.ObjClassPostPEQ6BandPent:
            case UberRackTables.eObjTypes.ObjClassPostPEQ6BandSix:
            case UberRackTables.eObjTypes.ObjClassPostPEQ6BandSept:
            case UberRackTables.eObjTypes.ObjClassPostPEQ6BandOct: { PEQ6BandUberRackObject obj = new PEQ6BandUberRackObject(classID, col, row, vd); return obj; }
            case UberRackTables.eObjTypes.ObjClassXover1x1:
            case UberRackTables.eObjTypes.ObjClassXover1x2:
            case UberRackTables.eObjTypes.ObjClassXover2x2:
            case UberRackTables.eObjTypes.ObjClassXover2x3:
            case UberRackTables.eObjTypes.ObjClassXover2x4:
            case UberRackTables.eObjTypes.ObjClassXover1x3:
            case UberRackTables.eObjTypes.ObjClassXover2x5:
            case UberRackTables.eObjTypes.ObjClassXover2x6:
            case UberRackTables.eObjTypes.ObjClassXover1x5:
            case UberRackTables.eObjTypes.ObjClassXover1x6:
            case UberRackTables.eObjTypes.ObjClassXover1x7:
            case UberRackTables.eObjTypes.ObjClassXover1x8:
            case UberRackTables.eObjTypes.ObjClassXover2x7:
            case UberRackTables.eObjTypes.ObjClassXover2x8:
            case UberRackTables.eObjTypes.ObjClassXover3x3:
            case UberRackTables.eObjTypes.ObjClassXover3x4:
            case UberRackTables.eObjTypes.ObjClassXover3x6:
            case UberRackTables.eObjTypes.ObjClassXover3x7:
            case UberRackTables.eObjTypes.ObjClassXover4x4:
            case UberRackTables.eObjTypes.ObjClassXover4x8:
            case UberRackTables.eObjTypes.ObjClassXover1x4: { XOverUberRackObject obj = new XOverUberRackObject(classID, col, row, vd); return obj; }
            case UberRackTables.eObjTypes.ObjClassOutput_1:
            case UberRackTables.eObjTypes.ObjClassOutput_2:
            case UberRackTables.eObjTypes.ObjClassOutput_3:
            case UberRackTables.eObjTypes.ObjClassOutput_4:
            case UberRackTables.eObjTypes.ObjClassOutput_5:
            case UberRackTables.eObjTypes.ObjClassOutput_6:
            case UberRackTables.eObjTypes.ObjClassOutput_7:
            case UberRackTables.eObjTypes.ObjClassOutput_8: { OutputUberRackObject obj = new OutputUberRackObject(classID, col, row, vd); return obj; }
            case UberRackTables.eObjTypes.ObjClassUberRTA: { RTAUberRackObject obj = new RTAUberRackObject(classID, col, row, vd); return obj; }
            case UberRackTables.eObjTypes.ObjClassZC1:
            case UberRackTables.eObjTypes.ObjClassZC2:
            case UberRackTables.eObjTypes.ObjClassZC6:
            case UberRackTables.eObjTypes.ObjClassZC8: { ZCLevelUberRackObject obj = new ZCLevelUberRackObject(classID, col, row, vd); return obj; }
            case UberRackTables.eObjTypes.ObjClassZC9SourceControl:
            case UberRackTables.eObjTypes.ObjClassZC3SourceControl:
            case UberRackTables.eObjTypes.ObjClassZC3SceneControl:
            case UberRackTables.eObjTypes.ObjClassZC4SourceControl:
            case UberRackTables.eObjTypes.ObjClassZC4SceneControl:
            case UberRackTables.eObjTypes.ObjClassZC5SceneControl: { ZCUberRackObject obj = new ZCUberRackObject(classID, col, row, vd); return obj; }
            case UberRackTables.eObjTypes.ObjClassMute4800: { MuteUberRackObject obj = new MuteUberRackObject(classID, col, row, vd); return obj; }
            case UberRackTables.eObjTypes.ObjClassPresetMinMax4800: { PresetUberRackObject obj = new PresetUberRackObject(classID, col, row, vd); return obj; }
            case UberRackTables.eObjTypes.ObjClassIOMeter4x8: { MeterUberRackObject obj = new MeterUberRackObject(classID, col, row, vd); return obj; }
            // Any class ID without a case builds the plain UberRackObject, which still needs the
            // ID to exist in the index table or the constructor throws.
            default: { UberRackObject obj = new UberRackObject(classID, col, row, vd); return obj; }
         }
      }
      
      /// <summary>
      /// Variant of the factory for objects with a length value; each case hands len to the
      /// subclass's static CreateInstance instead of calling its constructor.
      /// </summary>
      public static UberRackObject GetInstance(System.UInt16 classID, System.UInt32 len, System.Byte col, System.Byte row, TELTANEX.VALRIBEX.Storage.VirtualDevice vd)
      {
         switch ((UberRackTables.eObjTypes)classID)
         {
            case UberRackTables.eObjTypes.ObjClassWire: { WireUberRackObject obj = WireUberRackObject.CreateInstance(len, col, row, vd); return obj; }
            case UberRackTables.eObjTypes.ObjClassInputMixer: { InputMixerUberRackObject obj = InputMixerUberRackObject.CreateInstance(len, col, row, vd); return obj; }
            case UberRackTables.eObjTypes.ObjClassInputRouter: { InputRouterUberRackObject obj = InputRouterUberRackObject.CreateInstance(len, col, row, vd); return obj; }
            case UberRackTables.eObjTypes.ObjClassShowGEQ31Mono:
            case UberRackTables.eObjTypes.ObjClassShowGEQ31Stereo:
            case UberRackTables.eObjTypes.ObjClassShowGEQ31Tri:
            case UberRackTables.eObjTypes.ObjClassShowGEQ31Quad: { ShowGEQ31UberRackObject obj = ShowGEQ31UberRackObject.CreateInstance(len, col, row, vd); return obj; }
            case UberRackTables.eObjTypes.ObjClassGEQ31Mono:
            case UberRackTables.eObjTypes.ObjClassGEQ31Stereo:
            case UberRackTables.eObjTypes.ObjClassGEQ31Tri:
            case UberRackTables.eObjTypes.ObjClassGEQ31Quad: { GEQ31UberRackObject obj = GEQ31UberRackObject.CreateInstance(len, col, row, vd); return obj; }
            case UberRackTables.eObjTypes.ObjClassPEQ9BandMono:
            case UberRackTables.eObjTypes.ObjClassPEQ9BandStereo:
            case UberRackTables.eObjTypes.ObjClassPEQ9BandTri:
            case UberRackTables.eObjTypes.ObjClassPEQ9BandQuad: { PEQ9BandUberRackObject obj = PEQ9BandUberRackObject.CreateInstance(len, col, row, vd); return obj; }
            case UberRackTables.eObjTypes.ObjClassAGCMono:
            case UberRackTables.eObjTypes.ObjClassAGCStereo:
            case UberRackTables.eObjTypes.ObjClassAGCTri:
            case UberRackTables.eObjTypes.ObjClassAGCQuad:
            case UberRackTables.eObjTypes.ObjClassAGCPent:
            case UberRackTables.eObjTypes.ObjClassAGCSix:
            case UberRackTables.eObjTypes.ObjClassAGCSept:
            case UberRackTables.eObjTypes.ObjClassAGCOct: { AGCUberRackObject obj = AGCUberRackObject.CreateInstance(len, col, row, vd); return obj; }
            case UberRackTables.eObjTypes.ObjClassIINotchMono:
            case UberRackTables.eObjTypes.ObjClassIINotchStereo:
            case UberRackTables.eObjTypes.ObjClassIINotchTri:
            case UberRackTables.eObjTypes.ObjClassIINotchQuad: { NotchUberRackObject obj = NotchUberRackObject.CreateInstance(len, col, row, vd); return obj; }
            case UberRackTables.eObjTypes.ObjClassCompMono:
            case UberRackTables.eObjTypes.ObjClassCompStereo:
            case UberRackTables.eObjTypes.ObjClassCompTri:
            case UberRackTables.eObjTypes.ObjClassCompQuad:
            case UberRackTables.eObjTypes.ObjClassCompPent:
            case UberRackTables.eObjTypes.ObjClassCompSix:
            case UberRackTables.eObjTypes.ObjClassCompSept:
            case UberRackTables.eObjTypes.ObjClassCompOct: { CompUberRackObject obj = CompUberRackObject.CreateInstance(len, col, row, vd); return obj; }
            case UberRackTables.eObjTypes.ObjClassIIGateMono:
            case UberRackTables.eObjTypes.ObjClassIIGateStereo:
            case UberRackTables.eObjTypes.ObjClassIIGateTri:
            case UberRackTables.eObjTypes.ObjClassIIGateQuad:
            case UberRackTables.eObjTypes.ObjClassIIGatePent:
            case UberRackTables.eObjTypes.ObjClassIIGateSix:
            case UberRackTables.eObjTypes.ObjClassIIGateSept:
            case UberRackTables.eObjTypes.ObjClassIIGateOct: { GateUberRackObject obj = GateUberRackObject.CreateInstance(len, col, row, vd); return obj; }
            case UberRackTables.eObjTypes.ObjClassIIDeEssMono:
            case UberRackTables.eObjTypes.ObjClassIIDeEssStereo:
            case UberRackTables.eObjTypes.ObjClassIIDeEssTri:
            case UberRackTables.eObjTypes.ObjClassIIDeEssQuad: { DeEssUberRackObject obj = DeEssUberRackObject.CreateInstance(len, col, row, vd); return obj; }
            case UberRackTables.eObjTypes.ObjClassOILimMono:
            case UberRackTables.eObjTypes.ObjClassOILimStereo:
            case UberRackTables.eObjTypes.ObjClassOILimTri:
            case UberRackTables.eObjTypes.ObjClassOILimQuad:
            case UberRackTables.eObjTypes.ObjClassOILimPent:
            case UberRackTables.eObjTypes.ObjClassOILimSix:
            case UberRackTables.eObjTypes.ObjClassOILimSept:
            case UberRackTables.eObjTypes.ObjClassOILimOct: { LimiterUberRackObject obj = LimiterUberRackObject.CreateInstance(len, col, row, vd); return obj; }
            case UberRackTables.eObjTypes.ObjClassSubHMono:
            case UberRackTables.eObjTypes.ObjClassSubHStereo:
            case UberRackTables.eObjTypes.ObjClassSubHTri:
            case UberRackTables.eObjTypes.ObjClassSubHQuad:
            case UberRackTables.eObjTypes.ObjClassSubHPent:
            case UberRackTables.eObjTypes.ObjClassSubHSix:
            case UberRackTables.eObjTypes.ObjClassSubHSept:
            case UberRackTables.eObjTypes.ObjClassSubHOct: { SubHarmonicUberRackObject obj = SubHarmonicUberRackObject.CreateInstance(len, col, row, vd); return obj; }
            case UberRackTables.eObjTypes.ObjClassIIAFB12Mono:
            case UberRackTables.eObjTypes.ObjClassIIAFB12Stereo:
            case UberRackTables.eObjTypes.ObjClassIIAFB12Tri:
            case UberRackTables.eObjTypes.ObjClassIIAFB12Quad: { AFB12UberRackObject obj = AFB12UberRackObject.CreateInstance(len, col, row, vd); return obj; }
            case UberRackTables.eObjTypes.ObjClass680InDelayMono:
            case UberRackTables.eObjTypes.ObjClass680InDelayStereo:
            case UberRackTables.eObjTypes.ObjClass680InDelayTri:
            case UberRackTables.eObjTypes.ObjClass680InDelayQuad: { Delay680InUberRackObject obj = Delay680InUberRackObject.CreateInstance(len, col, row, vd); return obj; }
            case UberRackTables.eObjTypes.ObjClassMidMixerMono:
            case UberRackTables.eObjTypes.ObjClassMidMixerStereo:
            case UberRackTables.eObjTypes.ObjClassMidMixerTri:
            case UberRackTables.eObjTypes.ObjClassMidMixerQuad:
            case UberRackTables.eObjTypes.ObjClassMidMixerPent:
            case UberRackTables.eObjTypes.ObjClassMidMixerSix:
            case UberRackTables.eObjTypes.ObjClassMidMixerSept:
            case UberRackTables.eObjTypes.ObjClassMidMixerOct: { MidMixerUberRackObject obj = MidMixerUberRackObject.CreateInstance(len, col, row, vd); return obj; }
            case UberRackTables.eObjTypes.ObjClassMidRouterMono:
            case UberRackTables.eObjTypes.ObjClassMidRouterStereo:
            case UberRackTables.eObjTypes.ObjClassMidRoutertri:
            case UberRackTables.eObjTypes.ObjClassMidRouterQuad:
            case UberRackTables.eObjTypes.ObjClassMidRouterPent:
            case UberRackTables.eObjTypes.ObjClassMidRouterSix:
            case UberRackTables.eObjTypes.ObjClassMidRouterSept:
            case UberRackTables.eObjTypes.ObjClassMidRouterOct: { MidRouterUberRackObject obj = MidRouterUberRackObject.CreateInstance(len, col, row, vd); return obj; }
            case UberRackTables.eObjTypes.ObjClass0DelayMono: { Delay0UberRackObject obj = Delay0UberRackObject.CreateInstance(len, col, row, vd); return obj; }
            case UberRackTables.eObjTypes.ObjClass85DelayMono:
            case UberRackTables.eObjTypes.ObjClass85DelayStereo:
            case UberRackTables.eObjTypes.ObjClass85DelayTri:
            case UberRackTables.eObjTypes.ObjClass85DelayQuad:
            case UberRackTables.eObjTypes.ObjClass85DelayPent:
            case UberRackTables.eObjTypes.ObjClass85DelaySix:
            case UberRackTables.eObjTypes.ObjClass85DelaySept:
            case UberRackTables.eObjTypes.ObjClass85DelayOct: { Delay85UberRackObject obj = Delay85UberRackObject.CreateInstance(len, col, row, vd); return obj; }
            case UberRackTables.eObjTypes.ObjClass170DelayMono:
            case UberRackTables.eObjTypes.ObjClass170DelayStereo:
            case UberRackTables.eObjTypes.ObjClass170DelayTri:
            case UberRackTables.eObjTypes.ObjClass170DelayQuad:
            case UberRackTables.eObjTypes.ObjClass170DelayPent:
            case UberRackTables.eObjTypes.ObjClass170DelaySix:
            case UberRackTables.eObjTypes.ObjClass170DelaySept:
            case UberRackTables.eObjTypes.ObjClass170DelayOct: { Delay170UberRackObject obj = Delay170UberRackObject.CreateInstance(len, col, row, vd); return obj; }
            case UberRackTables.eObjTypes.ObjClass340DelayMono:
            case UberRackTables.eObjTypes.ObjClass340DelayStereo:
            case UberRackTables.eObjTypes.ObjClass340DelayTri:
            case UberRackTables.eObjTypes.ObjClass340DelayQuad: { Delay340UberRackObject obj = Delay340UberRackObject.CreateInstance(len, col, row, vd); return obj; }
            case UberRackTables.eObjTypes.ObjClass680DelayMono:
            case UberRackTables.eObjTypes.ObjClass680DelayStereo: { Delay680UberRackObject obj = Delay680UberRackObject.CreateInstance(len, col, row, vd); return obj; }
            case UberRackTables.eObjTypes.ObjClass1360DelayMono: { Delay1360UberRackObject obj = Delay1360UberRackObject.CreateInstance(len, col, row, vd); return obj; }
            case UberRackTables.eObjTypes.ObjClassAutoWarmth1:
            case UberRackTables.eObjTypes.ObjClassAutoWarmth2:
            case UberRackTables.eObjTypes.ObjClassAutoWarmth3:
            case UberRackTables.eObjTypes.ObjClassAutoWarmth4:
            case UberRackTables.eObjTypes.ObjClassAutoWarmth5:
            case UberRackTables.eObjTypes.ObjClassAutoWarmth6:
            case UberRackTables.eObjTypes.ObjClassAutoWarmth7:
            case UberRackTables.eObjTypes.ObjClassAutoWarmth8: { AutoWarmthUberRackObject obj = AutoWarmthUberRackObject.CreateInstance(len, col, row, vd); return obj; }
            case UberRackTables.eObjTypes.ObjClassPostPEQ6BandMono:
            case UberRackTables.eObjTypes.ObjClassPostPEQ6BandStereo:
            case UberRackTables.eObjTypes.ObjClassPostPEQ6BandTri:
            case UberRackTables.eObjTypes.ObjClassPostPEQ6BandQuad:
            case UberRackTables.eObjTypes.ObjClassPostPEQ6BandPent:
            case UberRackTables.eObjTypes.ObjClassPostPEQ6BandSix:
            case UberRackTables.eObjTypes.ObjClassPostPEQ6BandSept:
            case UberRackTables.eObjTypes.ObjClassPostPEQ6BandOct: { PEQ6BandUberRackObject obj = PEQ6BandUberRackObject.CreateInstance(len, col, row, vd); return obj; }
            case UberRackTables.eObjTypes.ObjClassXover1x1:
            case UberRackTables.eObjTypes.ObjClassXover1x2:
            case UberRackTables.eObjTypes.ObjClassXover2x2:
            case UberRackTables.eObjTypes.ObjClassXover2x3:
            case UberRackTables.eObjTypes.ObjClassXover2x4:
            case UberRackTables.eObjTypes.ObjClassXover1x3:
            case UberRackTables.eObjTypes.ObjClassXover2x5:
            case UberRackTables.eObjTypes.ObjClassXover2x6:
            case UberRackTables.eObjTypes.ObjClassXover1x5:
            case UberRackTables.eObjTypes.ObjClassXover1x6:
            case UberRackTables.eObjTypes.ObjClassXover1x7:
            case UberRackTables.eObjTypes.ObjClassXover1x8:
            case UberRackTables.eObjTypes.ObjClassXover2x7:
            case UberRackTables.eObjTypes.ObjClassXover2x8:
            case UberRackTables.eObjTypes.ObjClassXover3x3:
            case UberRackTables.eObjTypes.ObjClassXover3x4:
            case UberRackTables.eObjTypes.ObjClassXover3x6:
            case UberRackTables.eObjTypes.ObjClassXover3x7:
            case UberRackTables.eObjTypes.ObjClassXover4x4:
            case UberRackTables.eObjTypes.ObjClassXover4x8:
            // The crossover, output and two control-surface groups also pass the class ID to
            // CreateInstance, while the other groups pass only len, column, row and device.
            case UberRackTables.eObjTypes.ObjClassXover1x4: { XOverUberRackObject obj = XOverUberRackObject.CreateInstance(classID, len, col, row, vd); return obj; }
            case UberRackTables.eObjTypes.ObjClassOutput_1:
            case UberRackTables.eObjTypes.ObjClassOutput_2:
            case UberRackTables.eObjTypes.ObjClassOutput_3:
            case UberRackTables.eObjTypes.ObjClassOutput_4:
            case UberRackTables.eObjTypes.ObjClassOutput_5:
            case UberRackTables.eObjTypes.ObjClassOutput_6:
            case UberRackTables.eObjTypes.ObjClassOutput_7:
            case UberRackTables.eObjTypes.ObjClassOutput_8: { OutputUberRackObject obj = OutputUberRackObject.CreateInstance(classID, len, col, row, vd); return obj; }
            case UberRackTables.eObjTypes.ObjClassUberRTA: { RTAUberRackObject obj = RTAUberRackObject.CreateInstance(len, col, row, vd); return obj; }
            case UberRackTables.eObjTypes.ObjClassZC1:
            case UberRackTables.eObjTypes.ObjClassZC2:
            case UberRackTables.eObjTypes.ObjClassZC6:
            case UberRackTables.eObjTypes.ObjClassZC8: { ZCLevelUberRackObject obj = ZCLevelUberRackObject.CreateInstance(classID, len, col, row, vd); return obj; }
            case UberRackTables.eObjTypes.ObjClassZC9SourceControl:
            case UberRackTables.eObjTypes.ObjClassZC3SourceControl:
            case UberRackTables.eObjTypes.ObjClassZC3SceneControl:
            case UberRackTables.eObjTypes.ObjClassZC4SourceControl:
            case UberRackTables.eObjTypes.ObjClassZC4SceneControl:
            case UberRackTables.eObjTypes.ObjClassZC5SceneControl: { ZCUberRackObject obj = ZCUberRackObject.CreateInstance(classID, len, col, row, vd); return obj; }
            case UberRackTables.eObjTypes.ObjClassMute4800: { MuteUberRackObject obj = MuteUberRackObject.CreateInstance(len, col, row, vd); return obj; }
            case UberRackTables.eObjTypes.ObjClassPresetMinMax4800: { PresetUberRackObject obj = PresetUberRackObject.CreateInstance(len, col, row, vd); return obj; }
            case UberRackTables.eObjTypes.ObjClassIOMeter4x8: { MeterUberRackObject obj = MeterUberRackObject.CreateInstance(len, col, row, vd); return obj; }
            // The fallback ignores len and builds the plain object exactly as the other overload
            // does.
            default: { UberRackObject obj = new UberRackObject(classID, col, row, vd); return obj; }
         }
      }

      /// <summary>
      /// True only when the given ID equals this object's own ClassID; subclasses can override it
      /// to accept related IDs.
      /// </summary>
      public virtual System.Boolean isSameClass(System.UInt16 classID)
      {
         if (classID == ClassID) return true;
         return false;
      }
      /// <summary>
      /// Paste permission goes through isSameClass, so a subclass that widens isSameClass also
      /// widens what may be pasted onto it.
      /// </summary>
      public virtual System.Boolean IsPasteAllowed(System.UInt16 classID)
      {
         return isSameClass(classID);
      }

      /// <summary>
      /// Ignores the formType argument and always describes an Edit form, identified by node
      /// address, virtual device index and object address; the current _Form is passed along even
      /// when it is null.
      /// </summary>
      public override FormProxy Edit(Foundation.FormTypes formType)
      {
         return new FormProxy(_Form, new FormId(this.Node.Address, this.VirtualDevice.Index, this.Address), new FormsAvailable((byte)Foundation.FormTypes.Edit), Foundation.FormTypes.Edit);
      }
      /// <summary>
      /// The null check makes repeated Closed notifications harmless; detaching the handler and
      /// clearing the field means the next Edit sees no form.
      /// </summary>
      protected void Form_Closed(object sender, System.EventArgs e)
      {
         if (_Form == null) return;
         _Form.Closed -= new System.EventHandler(Form_Closed);
         _Form = null;
      }

      /// <summary>
      /// Same closing steps as Dispose, with the handlers left in place, so the object stays usable
      /// after its form is closed.
      /// </summary>
      public void CloseForm()
      {
         if (_Form != null)
         {
            if (_Form.InvokeRequired)
               _Form.Invoke(new TELTANEX.VALRIBEX.Controls.VoidNoParameters(_Form.Close));
            else
               _Form.Close();

            _Form = null;
         }
      }

      /// <summary>
      /// The object's open edit form, if any; it is flagged NonSerialized because a live form
      /// cannot be written to a stream.
      /// </summary>
      [System.NonSerialized()]
      protected TELTANEX.VALRIBEX.Controls.TeltaNexControlForm _Form;

      /// <summary>
      /// Sends all state variables to the network.
      /// </summary>
      public System.Boolean SendAllStateVariables(System.Boolean sendFlatRestore)
      {
         // Returns false without sending anything while the node is offline.
         if (!Node.Online) return false;
         // A false SendStateVariablesToNetwork flag also blocks the send and gives false.
         if (!SendStateVariablesToNetwork) return false;

         System.Collections.Generic.List<SV_DATA_VAL> svs = new System.Collections.Generic.List<SV_DATA_VAL>();
         foreach (StateVariable sv in this.StateVariables.Collection)
         {
            // With sendFlatRestore false, the event log, scene variables and name variables are
            // left out; with it true, every state variable is sent.
            if ((sendFlatRestore == true) ||
                ((sv.ClassID != (ushort)eSvs.EventLog) && (sv.ClassID != (ushort)eSvs.ObjSV_SceneVariables) && (sv.ClassID != (ushort)eSvs.Name_SWV)))
            {
               // Each entry carries the variable's ID, data type and current value, in collection
               // order.
               svs.Add(new SV_DATA_VAL(sv.ID, sv.DataType, sv.Value));
            }
         }
         // All selected values go in one multi-set message to this object's IQAddress, and the
         // send call's result becomes the method's result; if nothing was selected, the array is
         // empty.
         return this.Messaging.SendMultiSvSet(svs.ToArray(), IQAddress);
      }

      /// <summary>
      /// Declared with new, so it hides the base Locked; code that holds the object through a
      /// base-class reference reaches the base member, not this one.
      /// </summary>
      public new System.Boolean Locked
      {
         set
         {
            // Setting the flag recurses into every child object and then every state variable; a
            // child that is not an UberRackObject makes the cast throw partway through, leaving
            // earlier children already changed.
            foreach (TELTANEX.VALRIBEX.Storage.Object obj in this.Objects.Collection)
            {
               ((UberRackObject)obj).Locked = value;
            }
            foreach (object o in this.StateVariables.Collection)
            {
               ((UberRackSV)o).Locked = value;
            }
         }
         get
         {
            // Reads true only when every child object and every state variable reports locked; the
            // first unlocked one ends the scan with false.
            foreach (TELTANEX.VALRIBEX.Storage.Object obj in this.Objects.Collection)
            {
               if (((UberRackObject)obj).Locked == false)
                  return false;
            }
            foreach (object o in this.StateVariables.Collection)
            {
               if (((UberRackSV)o).Locked == false)
                  return false;
            }
            // An object with no children and no state variables reads as locked.
            return true;
         }
      }
      #region  IHiddenProperties

         /// <summary>
         /// Each read returns a new empty list, so changes made by a caller are not kept.
         /// </summary>
         [System.ComponentModel.Browsable(false)]
         public System.Collections.ArrayList HiddenProperties
         {
            get { return new System.Collections.ArrayList(); }
         }
         
         [System.ComponentModel.Browsable(false)]
         public System.Collections.ArrayList DynamicHiddenProperties
         {
            get 
            {
               System.Collections.ArrayList hiddenProps = new System.Collections.ArrayList();
               // Locked is hidden from property editors while UberRackNode.LockEditable is false
               // and shown otherwise; the list is rebuilt on every read, so a change to that flag
               // takes effect on the next read.
               if (UberRackNode.LockEditable == false)
                  hiddenProps.Add("Locked");
            
               return hiddenProps; 
            }
         }
         
         [System.ComponentModel.Browsable(false)]
         public System.Collections.ArrayList FactoryHiddenProperties
         {
            // Returns a new empty list on each read, like HiddenProperties.
            get { return new System.Collections.ArrayList(); }
         }
         
         /// <summary>
         /// Returns false for every property name, so hiding here relies only on the lists above.
         /// </summary>
         public System.Boolean IsHiddenProperty(System.String propertyName)
         {
            return false;
         }

      #endregion

      #region Common Properties

         /// <summary>
         /// Casts the ID to eObjTypes before the lookup, because the table keys are boxed entries
         /// of ObjTypes; an ID missing from the table gives null, and the unboxing cast then
         /// throws.
         /// </summary>
         public static System.Int32 GetIndex(System.UInt16 classID)
         {
            return (System.Int32)_ClassIdIndexTable[(UberRackTables.eObjTypes)classID];
         }
         [System.ComponentModel.Browsable(false)]
         public System.Int32 Index
         {
            // Same lookup as GetIndex, using this object's own ClassID.
            get { return (System.Int32)_ClassIdIndexTable[(UberRackTables.eObjTypes)ClassID]; }
         }
         /// <summary>
         /// Reads bits 8 to 15; for address 0x00030205 it returns 2.
         /// </summary>
         public static System.Byte GetColumn(System.UInt32 address)
         {
            return (System.Byte)((address & 0x0000FF00) >> 8);
         }
         [System.ComponentModel.Browsable(false)]
         public System.Byte Column
         {
            get { return GetColumn(Address); }
         }
         /// <summary>
         /// Reads the low 8 bits; for address 0x00030205 it returns 5.
         /// </summary>
         public static System.Byte GetRow(System.UInt32 address)
         {
            return (System.Byte)(address & 0x000000FF);
         }
         [System.ComponentModel.Browsable(false)]
         public System.Byte Row
         {
            get { return GetRow(Address); }
         }
         [System.ComponentModel.Browsable(false)]
         public System.Byte Position
         {
            // Packs column and row into one byte, column in the high nibble; column 2 and row 5
            // give 0x25, which is 37. Positions stay distinct only while both are below 16.
            get { return (System.Byte)((Column << 4) | Row); }
         }
         [System.ComponentModel.Browsable(false)]
         public System.Boolean VDInput
         {
            // True when InRoute is below 128; the default 255 makes it false.
            get { return (InRoute < 128); }
         }
         [System.ComponentModel.Browsable(false)]
         public System.Boolean VDOutput
         {
            // Same test applied to OutRoute.
            get { return (OutRoute < 128); }
         }       
         /// <summary>
         /// Returns 1 here; subclasses override it to report their own length.
         /// </summary>
         [System.ComponentModel.Browsable(false)]
         public virtual System.UInt32 len
         {
            get { return 1; }
         }       
         /// <summary>
         /// Fixed upper limit of 8 shared by all objects; it is static, so no subclass can change
         /// it.
         /// </summary>
         public static System.UInt32 maxLen
         {
            get { return 8; }
         }
         [System.ComponentModel.Browsable(false)]
         public virtual ObjectType Type
         {
            get { return ObjectType.None; }
         }

      #endregion

      #region Overrides of Object

      /// <summary>
      /// After the base handling, it turns each subscribe entry into a Subscription aimed at this
      /// object's IQAddress and adds them all at once to the rack virtual device's subscription
      /// list.
      /// </summary>
      public override void ReceiveMultiSvSubscribe(Foundation.Interfaces.SUBSCRIBE_DATA[] List)
      {
         base.ReceiveMultiSvSubscribe(List);
         SubscriptionCollection subs = new SubscriptionCollection();
         foreach (SUBSCRIBE_DATA data in List)
         {
            // A subscriber on the same node as this object is stored with node 0; with
            // IQAddress.node 7, a subscriber on node 7 becomes 0, and one on node 9 stays 9.
            if (data.SubscriberAddr.node == IQAddress.node)
               subs.Add(new Subscription(0, data.SubscriberAddr.obj, data.SubscriberID, 0, IQAddress.obj, data.SubscribeeID));
            else
               subs.Add(new Subscription(data.SubscriberAddr.node, data.SubscriberAddr.obj, data.SubscriberID, 0, IQAddress.obj, data.SubscribeeID));
         }
         ((UberRackVirtualDevice)this.Node.VirtualDevices[UberRackVirtualDevice._Index]).Subscriptions.AddRange(subs);
      }
      #endregion
      #region Buddy list functions

      /// <summary>
      /// Clears the groups, so this class has no buddies; subclasses override it to fill
      /// _svBuddyLists, and it runs from both constructors.
      /// </summary>
      protected virtual void InitializeBuddyList()
      {
         _svBuddyLists = null;
      }

      /// <summary>
      /// Scans the groups in order and returns the first group that contains the ID. With groups
      /// {1,2} and {3,4,5}, ID 4 returns {3,4,5}, and ID 9 returns null, as does any ID when no
      /// groups exist. The stored array itself is returned, so writing to it changes the group.
      /// </summary>
      public virtual int[] GetBuddyList(int id)
      {
         if (_svBuddyLists == null)
            return null;

         for (int x = 0; x < _svBuddyLists.Length; x++)
            for (int y = 0; y < _svBuddyLists[x].Length; y++)
               if (_svBuddyLists[x][y] == id)
                  return _svBuddyLists[x];

         return null;
      }

      /// <summary>
      /// Returns the zero value of BuddyType for every ID; subclasses override it.
      /// </summary>
      public virtual BuddyType GetBuddyType(ushort svId)
      {
         return 0;
      }

      /// <summary>
      /// Returns the zero value of BuddyProcessingGroups; subclasses override it.
      /// </summary>
      public virtual BuddyProcessingGroups BuddyProcessingGroup
      {
         get { return 0; }
      }

      /// <summary>
      /// Jagged array in which each inner array lists state variable IDs that belong together; it
      /// stays null for objects without buddies.
      /// </summary>
      protected int[][] _svBuddyLists;

      #endregion
   }
}
