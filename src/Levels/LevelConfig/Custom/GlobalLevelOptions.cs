/*
 * Stores debug options for levels as child elements of one root element in an XML document held by
 * XmlBuilder, and exposes each option as a typed property. Every getter looks up its element under
 * the root and parses the element's text. It falls back to a class constant when the root, the
 * element or a parsable value is missing, so a blank document yields all defaults. Every setter
 * creates its element the first time it is written, preceded by an explanatory XML comment, and
 * stores the value as text. The Override flags and OpenAllLevels read as false unless
 * LevelDebugMode is true, while the paired amounts are returned in any mode. Modified turns true
 * on any setter write or document node event and is cleared by TryLoadFromText.
 */
using System;
using Assets.Scripts.Levels.LevelConfig.GameSpecified;

namespace Assets.Scripts.Levels.LevelConfig.Custom
{
    /// <summary>
    /// Responsible for grouping global level debug options
    /// </summary>
    public class GlobalLevelOptions : XmlBuilder, IGlobalLevelOptions
    {
        /// <summary>
        /// Defaults returned when the matching element is absent or its text does not parse. The
        /// getters never write these into the document, so reading an option leaves the XML
        /// unchanged.
        /// </summary>
        const bool UseExternalGridFillerDefaultValue = true;
        const bool UseExternalRandomProviderDefaultValue = true;
        const bool UseSelectiveDataProviderDefaultValue = true;

        /// <summary>
        /// Off unless the document says otherwise. The comment written by its setter pairs this
        /// flag with the two external data flags above set to false.
        /// </summary>
        const bool UseNUnitTestsDefaulValue = false;

        /// <summary>
        /// Both logging channels default to on, so an empty document enables logging to file and
        /// LogToFlurry.
        /// </summary>
        const bool LogToFileDefaultValue = true;
        const bool LogToFlurryDefaultValue = true;

        /// <summary>
        /// Debug mode defaults to off. That forces OpenAllLevels and every Override getter to
        /// return false, whatever the defaults below say.
        /// </summary>
        const bool LevelDebugModeDefaulValue = false;

        /// <summary>
        /// Consulted only when LevelDebugMode reads true. In that case a missing or unparsable
        /// OpenAllLevels element opens all levels.
        /// </summary>
        const bool OpenAllLevelsDefaulValue = true;

        /// <summary>
        /// Each Override default applies only in debug mode. The paired int default is what the
        /// amount getter returns when its element is missing, whether or not overriding is active.
        /// Example: with LevelDebugMode True and no hero elements, OverrideHeroExperience reads
        /// true and HeroExperience reads 0.
        /// </summary>
        const bool OverrideHeroExperienceDefaulValue = true;
        const int HeroExperienceDefaulValue = 0;

        /// <summary>
        /// Hero and enemy combat overrides default to off. In debug mode their amounts (50000, 100
        /// and 200 by default) take effect only after the matching flag is set to true in the
        /// document.
        /// </summary>
        const bool OverrideHeroHealthDefaulValue = false;
        const int HeroHealthDefaulValue = 50000;

        const bool OverrideHeroArmorDefaulValue = false;
        const int HeroArmorDefaulValue = 100;

        const bool OverrideEnemyHealthDefaulValue = false;
        const int EnemyHealthDefaulValue = 200;

        /// <summary>
        /// The moves override also defaults to off, so the amount of 1000 takes effect only once
        /// OverrideMoves is stored as true.
        /// </summary>
        const bool OverrideMovesDefaulValue = false;
        const int MovesDefaulValue = 1000;

        /// <summary>
        /// Both currency overrides default to on. Enabling LevelDebugMode alone therefore makes
        /// OverrideSoftCurrency and OverrideHardCurrency read true, with amounts 500000 and 5000
        /// unless the document holds other values.
        /// </summary>
        const bool OverrideSoftCurrencyDefaulValue = true;
        const int SoftCurrencyDefaulValue = 500000;

        const bool OverrideHardCurrencyDefaulValue = true;
        const int HardCurrencyDefaulValue = 5000;

        /// <summary>
        /// Initializes a new instance of the <see cref="GlobalLevelOptions"/> class.
        /// </summary>
        public GlobalLevelOptions()
        {
            // The base qualifier binds this call to XmlBuilder's own InitializeDocument, not to
            // the override at the end of this class.
            base.InitializeDocument();
        }

        /// <summary>
        /// Gets a value indicating whether this instance is modified.
        /// </summary>
        /// <value>
        /// <c>true</c> if modified; otherwise, <c>false</c>.
        /// </value>
        public bool Modified
        {
            // Only this class sets the flag. Every property setter that stores a value sets it,
            // the node events hooked in InitializeDocument set it, and TryLoadFromText clears it
            // after a load.
            get;
            private set;
        }

        /// <summary>
        /// Gets or sets a value indicating whether level should use NUnit tests.
        /// </summary>
        /// <value>
        /// <c>true</c> if use NUnit tests; otherwise, <c>false</c>.
        /// </value>
        public bool UseNUnitTests
        {
            // Boolean.TryParse accepts True or False in any letter case, with surrounding white
            // space. Text such as yes, 1 or an empty element therefore falls through to the
            // default false.
            get
            {
                // With no root element there is nothing to read, so the default is returned.
                if (Document.DocumentElement != null)
                {
                    System.Xml.XmlNode node = Document.DocumentElement.Element("UseNUnitTests");
                    bool value;
                    if ((node != null) && (Boolean.TryParse(node.InnerText, out value)))
                    {
                        return value;
                    }
                }
                // Reached when the root, the element or a valid boolean is missing.
                return UseNUnitTestsDefaulValue;
            }
            set
            {
                // Without a root element the setter silently does nothing, and Modified stays as
                // it was.
                if (Document.DocumentElement != null)
                {
                    System.Xml.XmlNode node = Document.DocumentElement.Element("UseNUnitTests");
                    // On the first write only, the two explanatory comments are added before the
                    // element so they come ahead of it in the document. Later writes reuse the
                    // existing element and add no further comments.
                    if (node == null)
                    {
                        Document.DocumentElement.AddNewComment("True - start active NUnit test(s), typically at UseExternalGridFiller = false");
                        Document.DocumentElement.AddNewComment("and UseExternalRandomProvider = false");                      
                        Document.DocumentElement.AddNewElement("UseNUnitTests");
                        // The element is looked up again by name because the result of
                        // AddNewElement is not used here.
                        node = Document.DocumentElement.Element("UseNUnitTests");
                    }
                    // Guards against the lookup still finding nothing. In that case the value is
                    // dropped and Modified is not set.
                    if (node != null)
                    {
                        // bool.ToString writes True or False, which the getter's Boolean.TryParse
                        // reads back unchanged.
                        node.InnerText = value.ToString();
                        // Set even when the stored text did not change, so writing the current
                        // value again still marks the options as modified.
                        Modified = true;
                    }
                }
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether level should use external data set for Grid Filling and Solving.
        /// </summary>
        /// <value>
        /// <c>true</c> if use external grid filler; otherwise, <c>false</c>.
        /// </value>
        public bool UseExternalGridFiller
        {
            // Same read path as UseNUnitTests: the element text is parsed as a boolean, with a
            // fall back to the constant.
            get
            {
                if (Document.DocumentElement != null)
                {
                    System.Xml.XmlNode node = Document.DocumentElement.Element("UseExternalGridFiller");
                    bool value;
                    if ((node != null) && (Boolean.TryParse(node.InnerText, out value)))
                    {
                        return value;
                    }
                }
                // Defaults to true, so an empty document makes levels take grid fill data from the
                // external filler.
                return UseExternalGridFillerDefaultValue;
            }
            set
            {
                if (Document.DocumentElement != null)
                {
                    System.Xml.XmlNode node = Document.DocumentElement.Element("UseExternalGridFiller");
                    // The element is created only if missing, so repeated writes never add a
                    // second UseExternalGridFiller element or repeat its comment.
                    if (node == null)
                    {
                        // One explanatory comment is written before the element on first creation.
                        Document.DocumentElement.AddNewComment("Data (fill grid context) comes from External filler");
                        Document.DocumentElement.AddNewElement("UseExternalGridFiller");
                        node = Document.DocumentElement.Element("UseExternalGridFiller");
                    }
                    if (node != null)
                    {
                        // Overwrites whatever text was there, including an unparsable value that
                        // the getter had been replacing with the default.
                        node.InnerText = value.ToString();
                        Modified = true;
                    }
                }
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether level should use external data set to add new objects.
        /// </summary>
        /// <value>
        /// <c>true</c> if use external random provider; otherwise, <c>false</c>.
        /// </value>
        public bool UseExternalRandomProvider
        {
            // Reads UseExternalRandomProvider the same way as the other boolean flags.
            get
            {
                if (Document.DocumentElement != null)
                {
                    System.Xml.XmlNode node = Document.DocumentElement.Element("UseExternalRandomProvider");
                    bool value;
                    if ((node != null) && (Boolean.TryParse(node.InnerText, out value)))
                    {
                        return value;
                    }
                }
                // Defaults to true, so new objects come from the external probabilities provider
                // unless the document sets False.
                return UseExternalRandomProviderDefaultValue;
            }
            set
            {
                if (Document.DocumentElement != null)
                {
                    System.Xml.XmlNode node = Document.DocumentElement.Element("UseExternalRandomProvider");
                    // First write creates the comment and the element, and later writes only
                    // replace the text.
                    if (node == null)
                    {
                        Document.DocumentElement.AddNewComment("Data (add new Object context) comes from External Probabilities provider");
                        Document.DocumentElement.AddNewElement("UseExternalRandomProvider");
                        node = Document.DocumentElement.Element("UseExternalRandomProvider");
                    }
                    if (node != null)
                    {
                        // Stored as True or False, which the getter reads back.
                        node.InnerText = value.ToString();
                        Modified = true;
                    }
                }
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether level should use Selective Data Provider.
        /// </summary>
        /// <value>
        /// <c>true</c> if use selective data provider; otherwise, <c>false</c>.
        /// </value>
        public bool UseSelectiveDataProvider
        {
            // Reads UseSelectiveDataProvider the same way as the other boolean flags.
            get
            {
                if (Document.DocumentElement != null)
                {
                    System.Xml.XmlNode node = Document.DocumentElement.Element("UseSelectiveDataProvider");
                    bool value;
                    if ((node != null) && (Boolean.TryParse(node.InnerText, out value)))
                    {
                        return value;
                    }
                }
                // Defaults to true when the element is missing or does not hold a valid boolean.
                return UseSelectiveDataProviderDefaultValue;
            }
            set
            {
                if (Document.DocumentElement != null)
                {
                    System.Xml.XmlNode node = Document.DocumentElement.Element("UseSelectiveDataProvider");
                    // The comment written here describes the provider. It is added only once,
                    // together with the element.
                    if (node == null)
                    {
                        Document.DocumentElement.AddNewComment("Selective data provider can switch probabilities on different conditions");
                        Document.DocumentElement.AddNewElement("UseSelectiveDataProvider");
                        node = Document.DocumentElement.Element("UseSelectiveDataProvider");
                    }
                    if (node != null)
                    {
                        // The new value replaces the old text, and Modified is raised.
                        node.InnerText = value.ToString();
                        Modified = true;
                    }
                }
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether to log to file.
        /// </summary>
        /// <value>
        /// <c>true</c> if log to file; otherwise, <c>false</c>.
        /// </value>
        public bool LogToFile
        {
            // Reads LogToFile with the same fall-back rules as the other boolean flags.
            get
            {
                if (Document.DocumentElement != null)
                {
                    System.Xml.XmlNode node = Document.DocumentElement.Element("LogToFile");
                    bool value;
                    if ((node != null) && (Boolean.TryParse(node.InnerText, out value)))
                    {
                        return value;
                    }
                }
                // Defaults to true, so logging to a local file is on for an empty document.
                return LogToFileDefaultValue;
            }
            set
            {
                if (Document.DocumentElement != null)
                {
                    System.Xml.XmlNode node = Document.DocumentElement.Element("LogToFile");
                    // Creates the LogToFile element, with its comment, on the first write only.
                    if (node == null)
                    {
                        Document.DocumentElement.AddNewComment("Enables saving all debug information to local file");
                        Document.DocumentElement.AddNewElement("LogToFile");
                        node = Document.DocumentElement.Element("LogToFile");
                    }
                    if (node != null)
                    {
                        node.InnerText = value.ToString();
                        Modified = true;
                    }
                }
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether to log to Flurry.
        /// </summary>
        /// <value>
        /// <c>true</c> if log to Flurry; otherwise, <c>false</c>.
        /// </value>
        public bool LogToFlurry
        {
            // Reads LogToFlurry with the same fall-back rules as the other boolean flags.
            get
            {
                if (Document.DocumentElement != null)
                {
                    System.Xml.XmlNode node = Document.DocumentElement.Element("LogToFlurry");
                    bool value;
                    if ((node != null) && (Boolean.TryParse(node.InnerText, out value)))
                    {
                        return value;
                    }
                }
                // Defaults to true when no valid value is stored.
                return LogToFlurryDefaultValue;
            }
            set
            {
                if (Document.DocumentElement != null)
                {
                    System.Xml.XmlNode node = Document.DocumentElement.Element("LogToFlurry");
                    // Creates the LogToFlurry element, with its comment, on the first write only.
                    if (node == null)
                    {
                        Document.DocumentElement.AddNewComment("Enables sending of short critical error reports to Flurry");
                        Document.DocumentElement.AddNewElement("LogToFlurry");
                        node = Document.DocumentElement.Element("LogToFlurry");
                    }
                    if (node != null)
                    {
                        node.InnerText = value.ToString();
                        Modified = true;
                    }
                }
            }
        }

        /// <summary>
        /// Gets or sets the tags to log in common file.
        /// </summary>
        /// <value>
        /// The tags to log in common file.
        /// </value>
        public string TagsToLogInCommonFile
        {
            // Returns the raw element text without splitting it or checking the prefix and
            // separator format described in the setter's comment.
            get
            {
                if (Document.DocumentElement != null)
                {
                    System.Xml.XmlNode node = Document.DocumentElement.Element("TagsToLogInCommonFile");
                    if (node != null)
                    {
                        return node.InnerText;
                    }
                }
                // String.Empty is also what a present but empty element yields, so callers cannot
                // tell a missing element from an empty one.
                return String.Empty;
            }
            set
            {
                if (Document.DocumentElement != null)
                {
                    System.Xml.XmlNode node = Document.DocumentElement.Element("TagsToLogInCommonFile");
                    if (node == null)
                    {
                        // The comment describes the expected format, but nothing in this class
                        // enforces it.
                        Document.DocumentElement.AddNewComment("List of tagges to be added in common log file. Use \"#\" prefix and \",\" as seperator. Space characters are ignored.");
                        Document.DocumentElement.AddNewElement("TagsToLogInCommonFile");
                        node = Document.DocumentElement.Element("TagsToLogInCommonFile");
                    }
                    if (node != null)
                    {
                        // Stored verbatim with no validation or trimming. Any parsing of the tag
                        // list is left to the code that reads it.
                        node.InnerText = value;
                        Modified = true;
                    }
                }
            }
        }

        /// <summary>
        /// Gets or sets the tags not to save in files.
        /// </summary>
        /// <value>
        /// The tags not to save in files.
        /// </value>
        public string TagsNotToSaveInFiles
        {
            // Same raw-text read as TagsToLogInCommonFile, under the element TagsNotToSaveInFiles.
            get
            {
                if (Document.DocumentElement != null)
                {
                    System.Xml.XmlNode node = Document.DocumentElement.Element("TagsNotToSaveInFiles");
                    if (node != null)
                    {
                        return node.InnerText;
                    }
                }
                // Returned when the root or the element is missing.
                return String.Empty;
            }
            set
            {
                if (Document.DocumentElement != null)
                {
                    System.Xml.XmlNode node = Document.DocumentElement.Element("TagsNotToSaveInFiles");
                    if (node == null)
                    {
                        // Format guidance for hand editing, written once when the element is first
                        // created.
                        Document.DocumentElement.AddNewComment("List of tagges to be excluded from saving to files. Use \"#\" prefix and \",\" as seperator. Space characters are ignored.");
                        Document.DocumentElement.AddNewElement("TagsNotToSaveInFiles");
                        node = Document.DocumentElement.Element("TagsNotToSaveInFiles");
                    }
                    if (node != null)
                    {
                        // Stored verbatim, exactly like TagsToLogInCommonFile.
                        node.InnerText = value;
                        Modified = true;
                    }
                }
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether level should use debug mode.
        /// </summary>
        /// <value>
        /// <c>true</c> if [level debug mode]; otherwise, <c>false</c>.
        /// </value>
        public bool LevelDebugMode
        {
            // Read fresh on every call and used as the gate for OpenAllLevels and all Override
            // getters. Flipping this one element enables or disables all of them at once.
            get
            {
                if (Document.DocumentElement != null)
                {
                    System.Xml.XmlNode node = Document.DocumentElement.Element("LevelDebugMode");
                    bool value;
                    if ((node != null) && (Boolean.TryParse(node.InnerText, out value)))
                    {
                        return value;
                    }
                }
                // Defaults to false, which keeps every debug override inactive for an empty
                // document.
                return LevelDebugModeDefaulValue;
            }
            // Writing false does not remove the Override elements. They keep their stored values
            // and take effect again when debug mode is switched back on.
            set
            {
                if (Document.DocumentElement != null)
                {
                    System.Xml.XmlNode node = Document.DocumentElement.Element("LevelDebugMode");
                    if (node == null)
                    {
                        Document.DocumentElement.AddNewComment("Activates level debug mode and enables level debug options");
                        Document.DocumentElement.AddNewElement("LevelDebugMode");
                        node = Document.DocumentElement.Element("LevelDebugMode");
                    }
                    if (node != null)
                    {
                        node.InnerText = value.ToString();
                        Modified = true;
                    }
                }
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether [open all levels] in debug mode.
        /// </summary>
        /// <value>
        /// <c>true</c> if [open all levels]; otherwise, <c>false</c>.
        /// </value>
        public bool OpenAllLevels
        {
            get
            {
                // Checked before the document lookup. With debug mode off, both the stored value
                // and the default true are ignored and false is returned.
                if (!LevelDebugMode)
                {
                    return false;
                }
                if (Document.DocumentElement != null)
                {
                    System.Xml.XmlNode node = Document.DocumentElement.Element("OpenAllLevels");
                    bool value;
                    if ((node != null) && (Boolean.TryParse(node.InnerText, out value)))
                    {
                        return value;
                    }
                }
                // Reached only in debug mode, when no valid value is stored, so in debug mode all
                // levels open by default.
                return OpenAllLevelsDefaulValue;
            }
            // The setter is not gated: it stores the value even while LevelDebugMode is false.
            set
            {
                if (Document.DocumentElement != null)
                {
                    System.Xml.XmlNode node = Document.DocumentElement.Element("OpenAllLevels");
                    if (node == null)
                    {
                        Document.DocumentElement.AddNewComment("Opens all levels in level debug mode");
                        Document.DocumentElement.AddNewElement("OpenAllLevels");
                        node = Document.DocumentElement.Element("OpenAllLevels");
                    }
                    if (node != null)
                    {
                        node.InnerText = value.ToString();
                        Modified = true;
                    }
                }
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether to override hero experience in debug mode.
        /// </summary>
        /// <value>
        /// <c>true</c> if override hero experience; otherwise, <c>false</c>.
        /// </value>
        public bool OverrideHeroExperience
        {
            get
            {
                // With debug mode off the result is false, whatever is stored.
                if (!LevelDebugMode)
                {
                    return false;
                }
                if (Document.DocumentElement != null)
                {
                    // The element read and written here is named OverridHeroExperience. A
                    // hand-edited file must use that exact tag, or the getter falls back to the
                    // default.
                    System.Xml.XmlNode node = Document.DocumentElement.Element("OverridHeroExperience");
                    bool value;
                    if ((node != null) && (Boolean.TryParse(node.InnerText, out value)))
                    {
                        return value;
                    }
                }
                // Reached in debug mode with no valid stored value. The default true means
                // experience is overridden as soon as debug mode is on.
                return OverrideHeroExperienceDefaulValue;
            }
            set
            {
                if (Document.DocumentElement != null)
                {
                    System.Xml.XmlNode node = Document.DocumentElement.Element("OverridHeroExperience");
                    if (node == null)
                    {
                        Document.DocumentElement.AddNewComment("Override ammount of Hero Experience in level debug mode");
                        Document.DocumentElement.AddNewElement("OverridHeroExperience");
                        node = Document.DocumentElement.Element("OverridHeroExperience");
                    }
                    if (node != null)
                    {
                        node.InnerText = value.ToString();
                        Modified = true;
                    }
                }
            }
        }

        /// <summary>
        /// Gets or sets the hero experience ammount in debug mode.
        /// </summary>
        /// <value>
        /// The hero experience.
        /// </value>
        public int HeroExperience
        {
            get
            {
                // Not gated by LevelDebugMode: the amount is returned in any mode, so callers
                // check OverrideHeroExperience before applying it.
                if (Document.DocumentElement != null)
                {
                    System.Xml.XmlNode node = Document.DocumentElement.Element("HeroExperience");
                    int value;
                    // int.TryParse rejects decimals, non-digit text and values beyond int range.
                    // For example, 3000000000 fails and the default 0 is returned.
                    if ((node != null) && (int.TryParse(node.InnerText, out value)))
                    {
                        return value;
                    }
                }
                return HeroExperienceDefaulValue;
            }
            set
            {
                if (Document.DocumentElement != null)
                {
                    System.Xml.XmlNode node = Document.DocumentElement.Element("HeroExperience");
                    if (node == null)
                    {
                        // The comment ties this amount to the override flag, but the link exists
                        // only in the callers; this setter stores the amount independently.
                        Document.DocumentElement.AddNewComment("Ammount of Hero Experience in level debug mode and if Override Hero Experience is set");
                        Document.DocumentElement.AddNewElement("HeroExperience");
                        node = Document.DocumentElement.Element("HeroExperience");
                    }
                    if (node != null)
                    {
                        // Written with the invariant culture so the digits and negative sign do
                        // not depend on the device's culture settings.
                        node.InnerText = value.ToString(System.Globalization.CultureInfo.InvariantCulture);
                        Modified = true;
                    }
                }
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether to override hero health in debug mode.
        /// </summary>
        /// <value>
        /// <c>true</c> if override hero health; otherwise, <c>false</c>.
        /// </value>
        public bool OverrideHeroHealth
        {
            get
            {
                // Debug mode gates this flag as it gates the other overrides.
                if (!LevelDebugMode)
                {
                    return false;
                }
                if (Document.DocumentElement != null)
                {
                    // Element OverrideHeroHealth. When it is missing, the default false applies
                    // even in debug mode.
                    System.Xml.XmlNode node = Document.DocumentElement.Element("OverrideHeroHealth");
                    bool value;
                    if ((node != null) && (Boolean.TryParse(node.InnerText, out value)))
                    {
                        return value;
                    }
                }
                // Defaults to false, so hero health is overridden only when the document
                // explicitly stores True.
                return OverrideHeroHealthDefaulValue;
            }
            set
            {
                if (Document.DocumentElement != null)
                {
                    System.Xml.XmlNode node = Document.DocumentElement.Element("OverrideHeroHealth");
                    if (node == null)
                    {
                        Document.DocumentElement.AddNewComment("Enables overriding of Hero Health ammount in level debug mode");
                        Document.DocumentElement.AddNewElement("OverrideHeroHealth");
                        node = Document.DocumentElement.Element("OverrideHeroHealth");
                    }
                    if (node != null)
                    {
                        node.InnerText = value.ToString();
                        Modified = true;
                    }
                }
            }
        }

        /// <summary>
        /// Gets or sets the hero health ammount in debug mode.
        /// </summary>
        /// <value>
        /// The hero health.
        /// </value>
        public int HeroHealth
        {
            get
            {
                if (Document.DocumentElement != null)
                {
                    System.Xml.XmlNode node = Document.DocumentElement.Element("HeroHealth");
                    int value;
                    // For example, text 75000 parses to 75000, while 75000.5 fails and the default
                    // 50000 is returned.
                    if ((node != null) && (int.TryParse(node.InnerText, out value)))
                    {
                        return value;
                    }
                }
                // The default 50000 is returned even when OverrideHeroHealth is false; callers
                // decide whether to use it.
                return HeroHealthDefaulValue;
            }
            set
            {
                if (Document.DocumentElement != null)
                {
                    System.Xml.XmlNode node = Document.DocumentElement.Element("HeroHealth");
                    if (node == null)
                    {
                        Document.DocumentElement.AddNewComment("Ammount of Hero Health in level debug mode and if Override Hero Health is set");
                        Document.DocumentElement.AddNewElement("HeroHealth");
                        node = Document.DocumentElement.Element("HeroHealth");
                    }
                    if (node != null)
                    {
                        // Stored in invariant form, so any int value round-trips through the
                        // getter.
                        node.InnerText = value.ToString(System.Globalization.CultureInfo.InvariantCulture);
                        Modified = true;
                    }
                }
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether to override hero armor in debug mode.
        /// </summary>
        /// <value>
        /// <c>true</c> if override hero armor; otherwise, <c>false</c>.
        /// </value>
        public bool OverrideHeroArmor
        {
            get
            {
                // Debug mode gates this flag as it gates the other overrides.
                if (!LevelDebugMode)
                {
                    return false;
                }
                if (Document.DocumentElement != null)
                {
                    System.Xml.XmlNode node = Document.DocumentElement.Element("OverrideHeroArmor");
                    bool value;
                    if ((node != null) && (Boolean.TryParse(node.InnerText, out value)))
                    {
                        return value;
                    }
                }
                // Defaults to false, so armor keeps its normal value until the flag is stored as
                // True.
                return OverrideHeroArmorDefaulValue;
            }
            set
            {
                if (Document.DocumentElement != null)
                {
                    System.Xml.XmlNode node = Document.DocumentElement.Element("OverrideHeroArmor");
                    if (node == null)
                    {
                        Document.DocumentElement.AddNewComment("Enables overriding of Hero Armor ammount in level debug mode");
                        Document.DocumentElement.AddNewElement("OverrideHeroArmor");
                        node = Document.DocumentElement.Element("OverrideHeroArmor");
                    }
                    if (node != null)
                    {
                        node.InnerText = value.ToString();
                        Modified = true;
                    }
                }
            }
        }

        /// <summary>
        /// Gets or sets the hero armor ammount in debug mode.
        /// </summary>
        /// <value>
        /// The hero armor.
        /// </value>
        public int HeroArmor
        {
            get
            {
                if (Document.DocumentElement != null)
                {
                    System.Xml.XmlNode node = Document.DocumentElement.Element("HeroArmor");
                    int value;
                    // A negative value such as -5 parses and is returned as it is; no range is
                    // enforced here.
                    if ((node != null) && (int.TryParse(node.InnerText, out value)))
                    {
                        return value;
                    }
                }
                // The default 100 is used when the element is missing or unparsable.
                return HeroArmorDefaulValue;
            }
            set
            {
                if (Document.DocumentElement != null)
                {
                    System.Xml.XmlNode node = Document.DocumentElement.Element("HeroArmor");
                    if (node == null)
                    {
                        Document.DocumentElement.AddNewComment("Ammount of Hero Armor in level debug mode and if Override Hero Armor is set");
                        Document.DocumentElement.AddNewElement("HeroArmor");
                        node = Document.DocumentElement.Element("HeroArmor");
                    }
                    if (node != null)
                    {
                        // Any int is accepted and written, including zero and negative values.
                        node.InnerText = value.ToString(System.Globalization.CultureInfo.InvariantCulture);
                        Modified = true;
                    }
                }
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether to override enemy health in debug mode.
        /// </summary>
        /// <value>
        /// <c>true</c> if override enemy health; otherwise, <c>false</c>.
        /// </value>
        public bool OverrideEnemyHealth
        {
            get
            {
                // Debug mode gates this flag as it gates the other overrides.
                if (!LevelDebugMode)
                {
                    return false;
                }
                if (Document.DocumentElement != null)
                {
                    System.Xml.XmlNode node = Document.DocumentElement.Element("OverrideEnemyHealth");
                    bool value;
                    if ((node != null) && (Boolean.TryParse(node.InnerText, out value)))
                    {
                        return value;
                    }
                }
                // Defaults to false, so enemy health is overridden only by an explicit True.
                return OverrideEnemyHealthDefaulValue;
            }
            set
            {
                if (Document.DocumentElement != null)
                {
                    System.Xml.XmlNode node = Document.DocumentElement.Element("OverrideEnemyHealth");
                    if (node == null)
                    {
                        Document.DocumentElement.AddNewComment("Enables overriding of Enemy Health ammount in level debug mode");
                        Document.DocumentElement.AddNewElement("OverrideEnemyHealth");
                        node = Document.DocumentElement.Element("OverrideEnemyHealth");
                    }
                    if (node != null)
                    {
                        node.InnerText = value.ToString();
                        Modified = true;
                    }
                }
            }
        }

        /// <summary>
        /// Gets or sets the enemy health ammount in debug mode.
        /// </summary>
        /// <value>
        /// The enemy health.
        /// </value>
        public int EnemyHealth
        {
            get
            {
                if (Document.DocumentElement != null)
                {
                    System.Xml.XmlNode node = Document.DocumentElement.Element("EnemyHealth");
                    int value;
                    // Parses the EnemyHealth element as an int, not gated by debug mode.
                    if ((node != null) && (int.TryParse(node.InnerText, out value)))
                    {
                        return value;
                    }
                }
                // The default 200 applies when no valid number is stored.
                return EnemyHealthDefaulValue;
            }
            set
            {
                if (Document.DocumentElement != null)
                {
                    System.Xml.XmlNode node = Document.DocumentElement.Element("EnemyHealth");
                    if (node == null)
                    {
                        Document.DocumentElement.AddNewComment("Ammount of Enemy Health in level debug mode and if Override Enemy Health is set");
                        Document.DocumentElement.AddNewElement("EnemyHealth");
                        node = Document.DocumentElement.Element("EnemyHealth");
                    }
                    if (node != null)
                    {
                        // Written in invariant form for a clean round trip through int.TryParse.
                        node.InnerText = value.ToString(System.Globalization.CultureInfo.InvariantCulture);
                        Modified = true;
                    }
                }
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether to override moves in debug mode.
        /// </summary>
        /// <value>
        ///   <c>true</c> if override moves; otherwise, <c>false</c>.
        /// </value>
        public bool OverrideMoves
        {
            get
            {
                // Debug mode gates this flag as it gates the other overrides.
                if (!LevelDebugMode)
                {
                    return false;
                }
                if (Document.DocumentElement != null)
                {
                    System.Xml.XmlNode node = Document.DocumentElement.Element("OverrideMoves");
                    bool value;
                    if ((node != null) && (Boolean.TryParse(node.InnerText, out value)))
                    {
                        return value;
                    }
                }
                // Defaults to false, so the move count is left alone unless the flag is stored as
                // True.
                return OverrideMovesDefaulValue;
            }
            set
            {
                if (Document.DocumentElement != null)
                {
                    System.Xml.XmlNode node = Document.DocumentElement.Element("OverrideMoves");
                    if (node == null)
                    {
                        Document.DocumentElement.AddNewComment("Enables overriding of Moves in level debug mode");
                        Document.DocumentElement.AddNewElement("OverrideMoves");
                        node = Document.DocumentElement.Element("OverrideMoves");
                    }
                    if (node != null)
                    {
                        node.InnerText = value.ToString();
                        Modified = true;
                    }
                }
            }
        }

        /// <summary>
        /// Gets or sets the moves ammount in debug mode.
        /// </summary>
        /// <value>
        /// The moves.
        /// </value>
        public int Moves
        {
            get
            {
                if (Document.DocumentElement != null)
                {
                    System.Xml.XmlNode node = Document.DocumentElement.Element("Moves");
                    int value;
                    // Parses the Moves element, falling back to 1000 on missing or invalid text.
                    if ((node != null) && (int.TryParse(node.InnerText, out value)))
                    {
                        return value;
                    }
                }
                return MovesDefaulValue;
            }
            set
            {
                if (Document.DocumentElement != null)
                {
                    System.Xml.XmlNode node = Document.DocumentElement.Element("Moves");
                    if (node == null)
                    {
                        Document.DocumentElement.AddNewComment("Ammount of moves in level debug mode and if Override Moves is set");
                        Document.DocumentElement.AddNewElement("Moves");
                        node = Document.DocumentElement.Element("Moves");
                    }
                    if (node != null)
                    {
                        // Zero or negative move counts are stored as given; nothing here clamps
                        // them.
                        node.InnerText = value.ToString(System.Globalization.CultureInfo.InvariantCulture);
                        Modified = true;
                    }
                }
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether to override soft currency in debug mode.
        /// </summary>
        /// <value>
        ///   <c>true</c> if override soft currency; otherwise, <c>false</c>.
        /// </value>
        public bool OverrideSoftCurrency
        {
            get
            {
                // Debug mode gates this flag as it gates the other overrides.
                if (!LevelDebugMode)
                {
                    return false;
                }
                if (Document.DocumentElement != null)
                {
                    System.Xml.XmlNode node = Document.DocumentElement.Element("OverrideSoftCurrency");
                    bool value;
                    if ((node != null) && (Boolean.TryParse(node.InnerText, out value)))
                    {
                        return value;
                    }
                }
                // Defaults to true, so in debug mode the soft currency amount applies without any
                // explicit flag in the document.
                return OverrideSoftCurrencyDefaulValue;
            }
            set
            {
                if (Document.DocumentElement != null)
                {
                    System.Xml.XmlNode node = Document.DocumentElement.Element("OverrideSoftCurrency");
                    if (node == null)
                    {
                        Document.DocumentElement.AddNewComment("Enables overriding of Soft Currency in level debug mode");
                        Document.DocumentElement.AddNewElement("OverrideSoftCurrency");
                        node = Document.DocumentElement.Element("OverrideSoftCurrency");
                    }
                    if (node != null)
                    {
                        node.InnerText = value.ToString();
                        Modified = true;
                    }
                }
            }
        }

        /// <summary>
        /// Gets or sets the soft currency ammount in debug mode.
        /// </summary>
        /// <value>
        /// The soft currency.
        /// </value>
        public int SoftCurrency
        {
            get
            {
                if (Document.DocumentElement != null)
                {
                    System.Xml.XmlNode node = Document.DocumentElement.Element("SoftCurrency");
                    int value;
                    // Parses SoftCurrency. A value such as 2500000000 exceeds int range, fails to
                    // parse and yields the default 500000.
                    if ((node != null) && (int.TryParse(node.InnerText, out value)))
                    {
                        return value;
                    }
                }
                return SoftCurrencyDefaulValue;
            }
            set
            {
                if (Document.DocumentElement != null)
                {
                    System.Xml.XmlNode node = Document.DocumentElement.Element("SoftCurrency");
                    if (node == null)
                    {
                        Document.DocumentElement.AddNewComment("Ammount of Soft currency in level debug mode");
                        Document.DocumentElement.AddNewElement("SoftCurrency");
                        node = Document.DocumentElement.Element("SoftCurrency");
                    }
                    if (node != null)
                    {
                        // Stored in invariant form, so the text always parses back through the
                        // getter.
                        node.InnerText = value.ToString(System.Globalization.CultureInfo.InvariantCulture);
                        Modified = true;
                    }
                }
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether to override hard currency ammount in debug mode.
        /// </summary>
        /// <value>
        ///   <c>true</c> if override hard currency; otherwise, <c>false</c>.
        /// </value>
        public bool OverrideHardCurrency
        {
            get
            {
                // Debug mode gates this flag as it gates the other overrides.
                if (!LevelDebugMode)
                {
                    return false;
                }
                if (Document.DocumentElement != null)
                {
                    System.Xml.XmlNode node = Document.DocumentElement.Element("OverrideHardCurrency");
                    bool value;
                    if ((node != null) && (Boolean.TryParse(node.InnerText, out value)))
                    {
                        return value;
                    }
                }
                // Defaults to true, like the soft currency override, so both currencies are
                // overridden once debug mode is on.
                return OverrideHardCurrencyDefaulValue;
            }
            set
            {
                if (Document.DocumentElement != null)
                {
                    System.Xml.XmlNode node = Document.DocumentElement.Element("OverrideHardCurrency");
                    if (node == null)
                    {
                        Document.DocumentElement.AddNewComment("Enables overriding of Hard Currency in level debug mode");
                        Document.DocumentElement.AddNewElement("OverrideHardCurrency");
                        node = Document.DocumentElement.Element("OverrideHardCurrency");
                    }
                    if (node != null)
                    {
                        node.InnerText = value.ToString();
                        Modified = true;
                    }
                }
            }
        }

        /// <summary>
        /// Gets or sets the hard currency ammount in debug mode.
        /// </summary>
        /// <value>
        /// The hard currency.
        /// </value>
        public int HardCurrency
        {
            get
            {
                if (Document.DocumentElement != null)
                {
                    System.Xml.XmlNode node = Document.DocumentElement.Element("HardCurrency");
                    int value;
                    // Parses HardCurrency. It is not gated by debug mode or by
                    // OverrideHardCurrency.
                    if ((node != null) && (int.TryParse(node.InnerText, out value)))
                    {
                        return value;
                    }
                }
                // The default 5000 is used when the element is missing or unparsable.
                return HardCurrencyDefaulValue;
            }
            set
            {
                if (Document.DocumentElement != null)
                {
                    System.Xml.XmlNode node = Document.DocumentElement.Element("HardCurrency");
                    if (node == null)
                    {
                        Document.DocumentElement.AddNewComment("Ammount of hard currency in level debug mode");
                        Document.DocumentElement.AddNewElement("HardCurrency");
                        node = Document.DocumentElement.Element("HardCurrency");
                    }
                    if (node != null)
                    {
                        // Stored in invariant form, matching the other int amounts.
                        node.InnerText = value.ToString(System.Globalization.CultureInfo.InvariantCulture);
                        Modified = true;
                    }
                }
            }
        }

        /// <summary>
        /// Documents the changed.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">
        /// The <see cref="System.Xml.XmlNodeChangedEventArgs"/> instance containing the event data.
        /// </param>
        void Document_Changed(object sender, System.Xml.XmlNodeChangedEventArgs e)
        {
            // Runs for every node change, insertion or removal, including those made by the
            // property setters. Edits made directly on Document by other code therefore also mark
            // the options as modified.
            Modified = true;
        }

        /// <summary>
        /// Trys to load custom level configuration from a text.
        /// </summary>
        /// <param name="text">The text.</param>
        /// <returns></returns>
        public override bool TryLoadFromText(string text)
        {
            // The base load may raise the node events hooked in InitializeDocument. Resetting the
            // flag afterwards makes freshly loaded content count as unmodified.
            bool ret = base.TryLoadFromText(text);
            // Cleared whether or not the load succeeded, so a failed load also leaves Modified
            // false.
            Modified = false;
            return ret;
        }

        /// <summary>
        /// Initializes the XML document.
        /// </summary>
        internal override void InitializeDocument()
        {
            // Creates the root only when the document has none, so an existing root and its
            // children are kept.
            if (Document.DocumentElement == null)
            {
                // All property getters and setters work under this element; until it exists they
                // return defaults and ignore writes.
                Document.AppendChild(Document.CreateElement("GlobalLevelOptions"));
            }
            // Each call adds a new set of handlers, and nothing here removes them. Every handler
            // only sets Modified to true, so extra subscriptions change nothing observable.
            Document.NodeChanged += ((sender, e) => Document_Changed(sender, e));
            Document.NodeInserted += ((sender, e) => Document_Changed(sender, e));
            Document.NodeRemoved += ((sender, e) => Document_Changed(sender, e));
        }
    }
}
