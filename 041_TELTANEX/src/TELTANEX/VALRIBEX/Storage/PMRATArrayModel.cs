/*
 * A gridded array model for one copy in a set of repeated arrays, which keeps three views of its
 * siblings: the whole group, the subset it is associated with, and that subset's keys.
 * AddAssociatedArrays or InitializeAssociatedArrays stores the group, picks the associated subset
 * from the array type and options, and with inside-out symmetry aliases the mirrored copy.
 * RepeatingArrayOptions must be set before linking, because the association and alias steps read
 * its type and symmetry flags. Dispose unlinks the copy from its siblings and lowers the shared
 * repeat count. Serialization saves only the keys and identity, so object links must be rebuilt
 * after FromXml.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using Foundation;
using Foundation.Interfaces;
using Storage;
using Storage.Interfaces;

namespace TELTANEX.VALRIBEX.Storage
{


    public class PMRATArrayModel : PMArrayModel, ISupportSGF, ISGFIdentifier
    {
        #region Public Property

        /// <summary>
        /// Holds the associated copies' keys, this copy included, in group order; rebuilding the
        /// association replaces the list, and FromXml refills it from XML.
        /// </summary>
        public IReadOnlyList<IVenueElementKey> AssociatedArrayKeys
        {
            get { return _associatedArrayKeys; }
        }

        /// <summary>
        /// Read live from the options object, so it reflects whatever those options currently hold.
        /// </summary>
        public bool IsSymmetryModified
        {
            get { return RepeatingArrayOptions.IsSymmetryModified; }
        }

        #endregion Public Property

        #region Overrides

        public override bool CanRotate
        {
            get
            {
                return false;
            }
        }

        public override bool IsLACCompatible
        {
            get { return false; }
        }

        #endregion Overrides
        public override bool IsRepeatingTemplate => true;

        private bool _disposed;

        #region members

        /// <summary>
        /// Every copy in the set, this one included; other copies drop an entry from it when that
        /// copy is disposed.
        /// </summary>
        private List<PMRATArrayModel> _group = new List<PMRATArrayModel>();
        private List<IVenueElementKey> _associatedArrayKeys = new List<IVenueElementKey>();
        /// <summary>
        /// Subset chosen by UpdateAssociation, in group order; SetAliasedArray relies on this order
        /// to find the mirrored copy by index.
        /// </summary>
        private List<PMRATArrayModel> _associatedArraysPlusSelf = new List<PMRATArrayModel>();

        public PMRATArrayModel(string name, IVenueElementKey key = null, bool invertYAxis = true, bool isStackedOnEnd = false)
            : base(name, key, invertYAxis, isStackedOnEnd)
        {
            // A new copy starts with no identity until one is set or read from XML.
            SetSGFIdentity(Guid.Empty);
        }

        /// <summary>
        /// Set the SGF identity.  
        /// </summary>
        /// <param name="value">The identity to store; Guid.Empty means no identity is set</param>
        public void SetSGFIdentity(Guid value)
        {
            SGFIdentity = value;
        }

        /// <summary>
        /// This array's SGF identity.  Will be Guid.Empty if identity
        /// is not set.  Use SetSGFIdentity to set it.
        /// </summary>
        public Guid SGFIdentity { get; private set; }

        //IT4BU744 The number of associated RATs was growing when we set the Array Identity as the tool kept appending the RAT
        //to the already exising RATs list. Hence adding a set so that the RATs don't get appended.
        public void AddAssociatedArrays(IEnumerable<PMRATArrayModel> models, IRepeatingArrayOptions repeatingArrayOptions)
        {
            // Assigned first because UpdateAssociation and SetAliasedArray read ArrayType,
            // LinkHardwareConfiguration and the symmetry flag from these options.
            RepeatingArrayOptions = repeatingArrayOptions;
            AddAssociatedArrays(models);
        }

        private void AddAssociatedArrays(IEnumerable<PMRATArrayModel> models)
        {
            // ToList takes one snapshot, so the sequence is enumerated once and later changes to
            // the caller's collection don't reach the group.
            var groupList = models.ToList();

            _group = groupList;
            IEnumerable<PMRATArrayModel> updatedAssociationList = UpdateAssociation(groupList);
            // Copied into its own list because UpdateAssociation can return the group list itself,
            // and RemoveFromAssociation must not shrink _group.
            _associatedArraysPlusSelf = new List<PMRATArrayModel>(updatedAssociationList);
            _associatedArrayKeys = updatedAssociationList.Select(a => a.Key).ToList();
            SetAliasedArray();
        }

        /// <summary>
        /// Set the associated arrays and the repeating array count. Used in deserialization.
        /// </summary>
        public void InitializeAssociatedArrays(IEnumerable<PMRATArrayModel> associatedArrays)
        {
            AddAssociatedArrays(associatedArrays);
            // Counts the passed sequence, which includes this copy; three copies give a count of
            // 3.
            RepeatingArrayOptions.RepeatingArrayCount = associatedArrays.Count(); // self included
        }

        public void RefreshCircuit(bool refreshCircuit)
        {
            if (refreshCircuit)
            {
                ToggleCircuitingChangedFlag(-1);
            }

            else
            {
                // NOTE: only available from within base so need to pass in bool 
                RefreshCircuit();
            }
        }


        public void RemoveAliasedArray()
        {
            // Clears the key list and the object link together so they stay in step.
            AliasedArrayKeys.Clear();
            ClearAliasedArrays();
        }

        /// <summary>
        /// Remove self from all Lists but _group
        /// </summary>
        /// <param name="model"></param>
        private void RemoveFromAssociation(PMRATArrayModel model)
        {
            // order maters. remove self from listAssociated only
            if (_associatedArraysPlusSelf.Contains(model))
            {
                // Object and key are removed as a pair so AssociatedArrayKeys keeps matching the
                // association list.
                _associatedArraysPlusSelf.Remove(model);
                _associatedArrayKeys.Remove(model.Key);
            }
        }

        private void RemoveFromGroup(PMRATArrayModel model)
        {
            if (_group.Contains(model))
            {
                _group.Remove(model);
            }
        }

        private void AdjustGroup()
        {
            // Lowers the shared count by one for this copy's removal; a group of four goes from 4
            // to 3.
            RepeatingArrayOptions.RepeatingArrayCount -= 1;

            foreach (PMRATArrayModel model in _group)
            {
                if (!ReferenceEquals(model, this))
                {
                    // update all the repeats;
                    if (!ReferenceEquals(model.RepeatingArrayOptions, RepeatingArrayOptions) && model.RepeatingArrayOptions.RepeatingArrayCount != RepeatingArrayOptions.RepeatingArrayCount)
                    {
                        model.RepeatingArrayOptions.RepeatingArrayCount = RepeatingArrayOptions.RepeatingArrayCount;
                    }
                    // Each other copy forgets this one; this copy's own _group is cleared later in
                    // Dispose.
                    model.RemoveFromGroup(this);
                }
            }
        }

        public override void Dispose()
        {
            // The flag makes a second Dispose a no-op, so the repeat count is not lowered twice.
            if (!_disposed)
            {
                // Every other copy, mirror partners included, drops this copy from its association
                // lists; this copy's own alias link is undone by RemoveAliasedArray below.
                foreach (PMRATArrayModel model in _associatedArraysPlusSelf)
                {
                    if (!ReferenceEquals(model, this))
                    {
                        model.RemoveFromAssociation(this);
                    }
                }

                // Runs after the association loop and before the lists are cleared, because it
                // walks _group to reach the other copies.
                AdjustGroup();
                RemoveAliasedArray();

                _associatedArraysPlusSelf.Clear();
                _associatedArrayKeys.Clear();
                _group.Clear();

                base.Dispose();
                _disposed = true;
            }
        }

        //info about linked rats
        public override List<CircuitableGriddedNodeCollection> GetLinkedArrays(bool includeSelf = false)
        {
            // Builds a new list on each call, so callers can change it without touching the
            // association; this copy is left out unless includeSelf is true.
            var arrays = new List<CircuitableGriddedNodeCollection>();

            foreach (PMRATArrayModel model in _associatedArraysPlusSelf)
            {
                if (includeSelf || !ReferenceEquals(model, this))
                {
                    arrays.Add(model);
                }
            }
            return arrays;
        }

        public override IEnumerable<CircuitableGriddedNodeCollection> GetGroupedArrays()
        {
            return _group.OfType<CircuitableGriddedNodeCollection>();
        }

        public override bool HasUniqueName
        {
            get
            {
                return false;
            }
        }

        private void SetAliasedArray()
        {
            // Clears any earlier alias first so that repeated linking does not pile up aliases.
            RemoveAliasedArray();
            if (RepeatingArrayOptions.HasInsideOutSymmetry)
            {
                // Mirror index counted from the far end: with four copies index 0 pairs with 3 and
                // 1 with 2; with five, index 2 maps to itself and gets no alias.
                int selfIndex = _associatedArraysPlusSelf.IndexOf(this);
                int otherIndex = _associatedArraysPlusSelf.Count - selfIndex - 1;
                if (selfIndex != otherIndex)
                {
                    AliasedArrayKeys.Add(_associatedArraysPlusSelf[otherIndex].Key);
                    AddAliasedArray(_associatedArraysPlusSelf[otherIndex]);
                }
            }
        }

        /// <summary>
        /// Update Self association based on ArrayType.
        /// </summary>
        /// <param name="models">List<PMRATArrayModel> - expectes a deep copy</param>
        /// <returns>IEnumerable<PMRATArrayModel></returns>
        private IEnumerable<PMRATArrayModel> UpdateAssociation(List<PMRATArrayModel> models)
        {
            // Stays null when no options are set; no array type branch is taken then.
            IEnumerable<PMRATArrayModel> Group = null;
            if (RepeatingArrayOptions != null)
            {
                if (RepeatingArrayOptions.ArrayType == DroppedArrayType.RepeatingArray_DifferentHardware)
                {
                    // Different-hardware repeats associate every copy in the group.
                    Group = models;
                }
                else if (RepeatingArrayOptions.ArrayType == DroppedArrayType.RATPair)
                {
                    // Same mirror rule as SetAliasedArray: in a list of four, index 1 pairs with
                    // index 2.
                    int selfIndex = models.IndexOf(this);
                    int otherIndex = models.Count - selfIndex - 1;

                    if (RepeatingArrayOptions.LinkHardwareConfiguration)
                    {
                        Group = models;
                    }
                    else if (RepeatingArrayOptions.HasInsideOutSymmetry && selfIndex != otherIndex)
                    {
                        // The pair is kept in group order, lower index first, so the association
                        // list stays ordered like the group.
                        if (selfIndex < otherIndex)
                        {
                            Group = new[] { this, models[otherIndex] };
                        }
                        else
                        {
                            Group = new[] { models[otherIndex], this };
                        }
                    }
                    else
                    {
                        // Without linked hardware or symmetry, or for the middle copy of an
                        // odd-sized set, the copy is associated only with itself.
                        Group = new[] { this };
                    }
                }
            }
            return Group;
        }
        #endregion

        #region Serialization

        protected override void AddUniqueXmlData(XElement element)
        {
            base.AddUniqueXmlData(element);

            var repeatingOptionsXMl = RepeatingArrayOptions.ToXml();
            // Keys are nested inside the options element; FromXml looks for them under a
            // RepeatingArrayOptions child.
            var associatedRATKeysXml = new XElement("AssociatedRepeatingArrays");

            foreach (var key in AssociatedArrayKeys.Select(key => key.ToXml()))
                associatedRATKeysXml.Add(key);

            repeatingOptionsXMl.Add(associatedRATKeysXml);

            // Written even when the identity is Guid.Empty, so FromXml finds the element and reads
            // it back.
            element.Add(new XElement("SGFIdentity", SGFIdentity));

            element.Add(repeatingOptionsXMl);
        }

        public override void FromXml(XElement element)
        {
            base.FromXml(element);

            // Cleared so that loading into an existing object does not append to old keys; object
            // links stay empty until InitializeAssociatedArrays is called.
            _associatedArrayKeys.Clear();
            _associatedArraysPlusSelf.Clear();

            // SGF
            XElement sgf = element.Element("SGFIdentity");
            if (sgf != null)
            {
                // The Guid string constructor throws FormatException if the stored text is not a
                // valid Guid.
                SetSGFIdentity(new Guid(sgf.Value));
            }
            else
            {
                SetSGFIdentity(Guid.Empty);
            }

            // The options are rebuilt fresh from the loaded DroppedArrayType and then filled from
            // XML, replacing any earlier options object.
            RepeatingArrayOptions = new RepeatingArrayOptions(DroppedArrayType);
            RepeatingArrayOptions.FromXml(element);

            // associated RATS
            var repeatingArrayXml = element.Element("RepeatingArrayOptions");
            if (repeatingArrayXml != null)
            {
                var repeatingArrayKeyXml = repeatingArrayXml.Element("AssociatedRepeatingArrays");
                if (repeatingArrayKeyXml != null)
                {
                    foreach (var xKey in repeatingArrayKeyXml.Elements())
                    {
                        // Entries that the factory turns into null are skipped, so the count below
                        // covers only keys that were read.
                        var key = KeyFactory.MakeKeyFromXml(xKey);
                        if (key != null)
                        {
                            _associatedArrayKeys.Add(key);
                        }
                    }

                    // The count follows the stored keys, which include this copy when it was saved
                    // as part of its own association.
                    RepeatingArrayOptions.RepeatingArrayCount = _associatedArrayKeys.Count;
                }
            }
        }
        #endregion
    }
}
