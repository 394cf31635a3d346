/*
 * Holds a list of node records and a list of conduit records, and raises PropertyChanged when
 * either list reference is replaced. Adding to or removing from a list raises nothing, because
 * List<T> has no change notification, so listeners see only whole-list swaps or TriggerChanged
 * calls.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using C3d_InfoworksIcm_Core.IcmCsvObjects;

namespace C3d_InfoworksIcm_Core.IcmObjects
{
    public class IcmObjectCollections : INotifyPropertyChanged
    {
        private List<HwNodeImport> _nodeList;
        private List<HwConduitImport> _conduitList;

        public List<HwNodeImport> NodeList
        {
            get { return _nodeList; }
            set
            {
                _nodeList = value;
                OnPropertyChanged(nameof(NodeList));
            }
        }
        public List<HwConduitImport> ConduitList
        {
            get { return _conduitList; }
            set
            {
                _conduitList = value;
                OnPropertyChanged(nameof(ConduitList));
            }
        }

        /// <summary>
        /// Both lists start empty rather than null, assigned through the setters, whose events
        /// reach no subscriber yet.
        /// </summary>
        public IcmObjectCollections()
        {
            NodeList = new List<HwNodeImport>();
            ConduitList = new List<HwConduitImport>();
        }

        public event PropertyChangedEventHandler PropertyChanged;

        protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        public void TriggerChanged(string propertyName)
        {
            if (PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
