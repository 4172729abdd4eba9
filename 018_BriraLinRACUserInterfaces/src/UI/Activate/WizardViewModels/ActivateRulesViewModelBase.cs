/*
 * Builds a check tree of the installed rule libraries from the XML that the activation client
 * decrypts: a root, then area branches, then province branches, then one leaf per library.
 * Subclasses read the codes of checked leaves through GetQds and GetDes. They guard their Next or
 * Bind step with EnableToNext, which looks only at IsNextable. IsNextable is set from outside this
 * class.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows;
using System.Xml.Serialization;
using ActivateClient;
using ActivateClient.Info.BindingRules;
using BriraLin.RAC.Core;
using BriraLin.RAC.UserInterfaces.Common;
using BriraLin.RAC.UserInterfaces.UI.Activate.Utils;
using BriraLin.RAC.UserInterfaces.UI.Activate.ViewModels;
using Microsoft.Practices.Prism.ViewModel;

namespace BriraLin.RAC.UserInterfaces.UI.Activate.WizardViewModels
{
    /// <summary>
    /// The rule libraries a licence is requested for: the installed bill-of-quantities libraries
    /// (ClientActivate.Dencrypt lists them as binding rules) under one user root, each area and
    /// province a branch. The checked libraries go with the request.
    /// </summary>
    internal abstract class ActivateRulesViewModelBase : NotificationObject
    {
        private bool isNextable;

        private bool isEnable = true;

        protected ActivateRulesViewModelBase()
        {
            // The tree is loaded in the constructor, so every new view model initialises the
            // client and decrypts the data again; the collection holds the single root.
            RuleNodes = new RulesCheckableNodeCollection(new List<CheckableTreeNode> { CreateRootNode() });
        }

        public RulesCheckableNodeCollection RuleNodes { get; private set; }

        public bool IsNextable
        {
            get { return isNextable; }
            set
            {
                isNextable = value;
                RaisePropertyChanged("IsNextable");
            }
        }

        public bool IsEnable
        {
            get { return isEnable; }
            set
            {
                isEnable = value;
                RaisePropertyChanged("IsEnable");
            }
        }

        protected bool EnableToNext()
        {
            if (!IsNextable)
            {
                // When IsNextable is false the user gets a message box, and the caller returns
                // without acting.
                ShowInfomation("请至少选择一个清单库和一个定额库。");
                return false;
            }
            return true;
        }

        protected void ShowInfomation(string message)
        {
            MessageBox.Show(message);
        }

        /// <summary>
        /// The codes of the checked bill-of-quantities libraries.
        /// </summary>
        protected List<string> GetQds()
        {
            // Only nodes whose IsChecked equals true are sent; GetDes filters the norm libraries
            // the same way.
            return RuleNodes.GetQds().Where(n => n.IsChecked == true).Select(n => n.LibraryCode).ToList();
        }

        /// <summary>
        /// The codes of the checked norm libraries.
        /// </summary>
        protected List<string> GetDes()
        {
            return RuleNodes.GetDes().Where(n => n.IsChecked == true).Select(n => n.LibraryCode).ToList();
        }

        private static RootCheckableNode CreateRootNode()
        {
            var root = new RootCheckableNode();
            foreach (Area area in LoadRules().AreaSet)
            {
                var areaNode = new AreaCheckableNode { Name = area.Name };
                foreach (Province province in area.Provinces)
                {
                    var provinceNode = new ProvinceCheckableNode { Name = province.Name };
                    foreach (var rule in province.Rules)
                    {
                        // Every leaf is marked installed. A library with an empty code falls back
                        // to the text of its id, so an empty code with a LibraryId of 12 gives the
                        // code "12".
                        provinceNode.Children.Add(new RuleCheckableNode
                        {
                            Name = rule.Name,
                            IsQd = rule.IsQd,
                            LibraryCode = string.IsNullOrEmpty(rule.LibraryCode) ? rule.LibraryId.ToString() : rule.LibraryCode,
                            IsInstalled = true
                        });
                    }
                    areaNode.Children.Add(provinceNode);
                }
                root.Children.Add(areaNode);
            }
            return root;
        }

        private static BriraLinRules LoadRules()
        {
            string xml = string.Empty;
            // Dencrypt is called only when Init succeeds for this product, version, folder and
            // publisher; otherwise xml stays empty.
            if (ClientActivate.Init(Products.ArchitectureQuantities, ProductVersions.Ver2015, CoreSetting.AppFolder, PublishCompanyHelper.GetPublishCompany()))
            {
                xml = ClientActivate.Dencrypt(null, false);
            }
            // A failed Init or an empty result gives a new empty rules object instead of
            // deserialising anything.
            if (string.IsNullOrEmpty(xml))
            {
                return new BriraLinRules();
            }
            using (var reader = new StringReader(xml))
            {
                // Errors from malformed XML are not caught here, so they reach the constructor.
                return (BriraLinRules)new XmlSerializer(typeof(BriraLinRules)).Deserialize(reader);
            }
        }
    }
}
