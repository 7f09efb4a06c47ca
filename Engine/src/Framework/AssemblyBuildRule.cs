/*
 * Extends the asset build rule with a list of preprocessor definitions kept in the property
 * storage under "PreprocessorDefinitions". The constructor loads any stored list, the setter
 * writes it back and raises a change event, and ShouldSerializePreprocessorDefinitions lets
 * component-model designers persist the value only when an entry is stored.
 */
using System.ComponentModel;

#pragma warning disable 1591   // XML Documentation

namespace Engine.Framework
{
    public class AssemblyBuildRule : AssetBuildRule
    {
        /// <summary>
        /// Starts empty, so the getter returns an empty array when nothing is stored and nothing
        /// was assigned.
        /// </summary>
        private string[] preprocessorDefinitions_ = new string[] { };

        public AssemblyBuildRule(string path, FileMetadataCollection directory)
            : base(path, directory)
        {
            // Custom Preprocessor definition supplied?
            preprocessorDefinitions_ = GetValueOrDefault<string[]>(
                "PreprocessorDefinitions", preprocessorDefinitions_);
        }

        [Category("Preprocessor")]
        [TypeConverter(typeof(StringCollectionConverter))]
        public string[] PreprocessorDefinitions
        {
            get
            {
                return preprocessorDefinitions_;
            }
            set
            {
                preprocessorDefinitions_ = value;
                SetValue<string[]>("PreprocessorDefinitions", preprocessorDefinitions_);
                RaisePropertyChangedEvent("PreprocessorDefinitions");
            }
        }

        protected bool ShouldSerializePreprocessorDefinitions()
        {
            return Contains("PreprocessorDefinitions");
        }
    }
}
