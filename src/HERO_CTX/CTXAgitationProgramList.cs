/*
 * Keeps the agitation programs, plus an excluded association list and the labels for optional
 * parameters, in one XML file under the HERO data path. Load and Save copy between the list and an
 * XmlContent wrapper, because serializing the list type directly would write only its items.
 * IndexOfFirstMatched merges the associations of every program into one sorted list and finds the
 * first match for a dispensed formula. It then maps that match back to the index of the program
 * that owns it.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml.Serialization;

namespace HERO_CTX
{
    /// <summary>
    /// The agitation programs, the exclusion list and the optional parameters' labels, saved as
    /// XML in the CTX Settings folder beside the settings file.
    /// </summary>
    public class CTXAgitationProgramList : List<CTXAgitationProgram>
    {
        private CTXProgramOptionalParametersDescriptions _OptionalDescriptions = new CTXProgramOptionalParametersDescriptions();

        private CTXProgramAssociationList _ExcludedAssociationList = new CTXProgramAssociationList();


        /// <summary>
        /// The bool returned by Load is dropped here, so a failed read just leaves an empty list
        /// with default extras.
        /// </summary>
        public CTXAgitationProgramList(bool pLoad)
        {
            if (pLoad)
            {
                Load();
            }
        }

        public CTXProgramOptionalParametersDescriptions OptionalDescriptions
        {
            get { return _OptionalDescriptions; }
        }

        public CTXProgramAssociationList ExcludedAssociationList
        {
            get { return _ExcludedAssociationList; }
        }

        /// <summary>
        /// Index of the program owning the most specific association that matches the formula
        /// (CTXProgramAssociation.Compare order), -1 when none matches.
        /// </summary>
        public int IndexOfFirstMatched(CTXDispensedFormulaInformation pFormula)
        {
            try
            {
                CTXProgramAssociationList vAll = new CTXProgramAssociationList();
                // vOwner maps each association to the first program holding it. An equal
                // association found in a later program is skipped, so if programs 0 and 2 share
                // one, it maps to 0.
                Dictionary<CTXProgramAssociation, int> vOwner = new Dictionary<CTXProgramAssociation, int>();
                for (int i = 0; i < this.Count; i++)
                {
                    foreach (CTXProgramAssociation vAss in this[i].AssociationList)
                    {
                        if (!vOwner.ContainsKey(vAss))
                        {
                            vOwner.Add(vAss, i);
                            vAll.Add(vAss);
                        }
                    }
                }
                // The merged list is sorted as a whole, so the winning association is chosen
                // across all programs and not by program order.
                vAll.SortAssociation();

                int iMatched = vAll.IndexOfFirstMatched(pFormula);
                // iMatched indexes the sorted merged list, not the programs. For example, a match
                // at sorted position 4 owned by program 1 returns 1.
                return (iMatched < 0) ? -1 : vOwner[vAll[iMatched]];
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        #region XML
        /// <summary>
        /// What the XML file holds (XmlSerializer writes only the items of a List).
        /// </summary>
        [XmlRoot("CTXAgitationProgramList")]
        public class XmlContent
        {
            public List<CTXAgitationProgram> Programs = new List<CTXAgitationProgram>();
            public CTXProgramAssociationList ExcludedAssociationList = new CTXProgramAssociationList();
            public CTXProgramOptionalParametersDescriptions OptionalDescriptions = new CTXProgramOptionalParametersDescriptions();
        }

        // The same folder as CTXSettings: CTXDrv.DataPath + "\\Settings".
        private String _XMLPath
        {
            get { return HERO_Utilities.Statics.HEROPath.HERODataPath + "\\CTX" + "\\Settings"; }
        }

        private String _XMLFullFileName
        {
            get { return _XMLPath + "\\" + "CTXProgramList.xml"; }
        }

        public bool Load()
        {
            bool bBack = false;

            try
            {
                // When the file is missing, the list is left untouched and the method still
                // returns true.
                if (File.Exists(_XMLFullFileName))
                {
                    XmlSerializer reader = new XmlSerializer(typeof(XmlContent));

                    XmlContent vContent;
                    using (TextReader tr = new StreamReader(_XMLFullFileName))
                    {
                        vContent = (XmlContent)reader.Deserialize(tr);
                    }

                    // The list is cleared only after the file deserializes, so a malformed file
                    // keeps the current content and returns false.
                    this.Clear();
                    this.AddRange(vContent.Programs);
                    // The extra lists are replaced rather than filled in place, so references
                    // taken earlier from the properties stop tracking the loaded data.
                    _ExcludedAssociationList = vContent.ExcludedAssociationList;
                    _OptionalDescriptions = vContent.OptionalDescriptions;
                }
                bBack = true;
            }
            catch
            {
                bBack = false;
            }

            return bBack;
        }

        public bool Save()
        {
            bool bBack = false;

            try
            {
                // The settings folder is created on the first save if it does not exist yet.
                if (!Directory.Exists(_XMLPath))
                {
                    Directory.CreateDirectory(_XMLPath);
                }
                XmlContent vContent = new XmlContent();
                // The wrapper holds the same program objects, not copies, and is used only for
                // this write.
                vContent.Programs.AddRange(this);
                vContent.ExcludedAssociationList = _ExcludedAssociationList;
                vContent.OptionalDescriptions = _OptionalDescriptions;

                XmlSerializer writer = new XmlSerializer(typeof(XmlContent));
                // StreamWriter overwrites any existing file, and any failure along the way makes
                // Save return false.
                using (TextWriter tw = new StreamWriter(_XMLFullFileName))
                {
                    writer.Serialize(tw, vContent);
                }

                bBack = true;
            }
            catch
            {
                bBack = false;
            }

            return bBack;
        }
        #endregion
    }
}
