/*
 * Supplies the program's user-visible text in English or German, and rewrites the decimal
 * separator inside number strings to match that language. A cLanguage instance holds one
 * LanguageSelection. FindPhrase switches first on a Phrases key and then on that stored language,
 * and returns either a literal or, for a few keys, a string built from Constants values or from a
 * cCommon calculation. ConvertRadixChar reads the same stored language to choose between '.' and
 * ',' and passes the string to the private ConvertToDecimal, which replaces every occurrence of
 * the other character. Both public methods read eLanguageSelection on each call, so changing the
 * property affects later lookups and conversions, while strings already returned keep their old
 * language.
 */
using System;

namespace Xducer_Cal_Sled
{
    /// <summary>
    /// The only state is the selected language, so one instance can serve any number of phrase
    /// lookups and radix conversions. Two instances with different selections can exist side by
    /// side without affecting each other, since nothing here is static.
    /// </summary>
    public class cLanguage
    {
        /// <summary>
        /// The members get the implicit values 0 and 1 in declaration order. A value cast from any
        /// other integer is still accepted by the type, and every switch in this class then takes
        /// its default branch, which gives English wording in FindPhrase and a '.' separator in
        /// ConvertRadixChar.
        /// </summary>
        public enum LanguageSelection { LS_ENGLISH, LS_GERMAN };

        /// <summary>
        /// The keys get implicit consecutive integer values from 0 in declaration order, and the
        /// blank lines only group them visually. Inserting a member anywhere but the end shifts the
        /// numeric value of every later member, which matters if any code stores or compares these
        /// keys as integers. FindPhrase does not look keys up by position, so the order of its
        /// cases does not have to follow this list.
        /// </summary>
        public enum Phrases
        {
            Phrases_Valraren_Cal_Sled_Utility,
            Phrases_Program_Setup_Information,
            Phrases_Language,
            Phrases_English,
            Phrases_German,
            Phrases_Exit,

            Phrases_Communications,
            Phrases_Reset_Communication,
            Phrases_Port,
            Phrases_Baud,
            Phrases_Rescan,
            Phrases_DUT_Address,
            Phrases_Type,
            Phrases_Quick_Com_Test,
            Phrases_Connecting,
            Phrases_Found,
            Phrases_As_Found,
            Phrases_Success,
            Phrases_No_Communication__,
            Phrases_Transducer_Not_Found,

            /// <summary>
            /// FindPhrase has no case for this key, so looking it up falls through to the outer
            /// default and returns an empty string in both languages.
            /// </summary>
            Phrases_Please_Select_A_Transducer__,
            Phrases_Transducer,
            Phrases_Auto_Detect_Transducer,
            Phrases_Single_Transducer,
            Phrases_Single_Transducer_With_Turndowns,
            Phrases_Dual_Transducer,
            Phrases_Calibrate,
            Phrases_Channel_A,
            Phrases_Channel_B,
            Phrases_Turndown_1,
            Phrases_Turndown_2,

            Phrases_Calibration_Information,
            Phrases_Serial_Number_,
            Phrases_Model_,
            Phrases_Software_Ver_,
            Phrases_Cal_Date_,
            Phrases_Cal_ID_,
            Phrases_Filter_,
            Phrases_Units_,
            Phrases_P_Type_,
            Phrases_P_Min_,
            Phrases_P_Max_,
            Phrases_A_Min_,
            Phrases_A_Max_,
            Phrases_A_Calibration_,
            Phrases_Address_,
            Phrases_Accuracy_,
            Phrases_Calibration_,
            Phrases_Live_Cal_,

            Phrases_Zero,
            Phrases_Span,
            Phrases_Two_pt_Cal,
            Phrases_Ana_Two_pt_Cal,
            Phrases_Linearity_Correction,
            Phrases_Restore_Factory_Cal,
            Phrases_Restored_Factory_Cal_Success,
            Phrases_Restored_Factory_Cal_Failure,
            Phrases_Reading_,
            Phrases_Tare,
            Phrases_Reset_Tare,
            Phrases_Save,
            Phrases_Saving,
            Phrases_Save_as, 
            Phrases_Press_Save__,
            Phrases_Otherwise_any__,
            Phrases_Reference,
            Phrases_Actual,
            Phrases_Actual_Upscale,
            Phrases_Upscale,
            Phrases_Actual_Downscale,
            Phrases_Downscale,
            Phrases_Upscale_and_Downscale,
            Phrases_Actual_Average,
            Phrases_One_direction,
            Phrases_Average,
            Phrases_Average__,
            Phrases_Load_data_from_clipboard,
            Phrases_Master,
            Phrases_Slave,
            Phrases_Linearity_Coefficients,
            Phrases_Enter_true__,
            Phrases_Enter_measured_voltage__,
            Phrases_Enter_full__,
            Phrases_Enter_full_v__,
            Phrases_Apply__,
            Phrases_Back,
            Phrases_Invalid_true_p__,
            Phrases_Invalid_true_v__,
            Phrases_Invalid_input,
            Phrases_Invalid_input_Please_try_again,
            Phrases_Invalid_zero_pressure_reading,
            Phrases_Invalid_span_pressure_reading,
            Phrases_Unable_to_com__,
            Phrases_Not_getting_valid_zero__,
            Phrases_Not_getting_valid_span__,
            Phrases_Not_getting_valid_offsets__,
            Phrases_Invalid_pressure_readings,
            Phrases_The_measured_p_span__,
            Phrases_The_pressure_should_be_within_20__,
            Phrases_The_pressure_should_be_within_90__,
            Phrases_Address_must_be_1__,
            Phrases_Address_must_be_alphanumberic__,
            Phrases_Date_of_calibration_must_be_6_,
            Phrases_Invalid_Date_of_Calibration,
            Phrases_Cal_Cert_ID_can_only_be_a_max__,
            Phrases_Invalid_Cal_Cert_ID,
            Phrases_That_is_a_huge_change_in_span__,
            Phrases_Very_large_span_value,
            Phrases_That_is_a_huge_change_in_zero__,
            Phrases_Very_large_zero_value,
            Phrases_Filter_must_be_between__,
            Phrases_Com_error,
            Phrases_Invalid_filter_value,
            Phrases_Error_using_invalid_unit_code,
            Phrases_Invalid_unit,
            Phrases_Time_Interval,
            Phrases_Collect_Data,
            Phrases_Stop_Collect,
            Phrases_Invalid_data_on_the_clipboard,
            Phrases_Error_reading_data_from_the_grid,
            Phrases_Could_not_retrieve_data_off_the_clipboard,
            Phrases_Completed_loading_linearity_correction,
            Phrases_Error_loading_linearity_correction__,
            Phrases_Error_during_pressure_calculation,
            Phrases_Error,
            Phrases_Invalid_Address,
            Phrases_Please_select_a_transducer_type,
            Phrases_Please_select_a_valid_comport_and_baud__,
            Phrases_Select_Type,
            Phrases_Warning_All_Entered_Data_Will_Be_Lost__,
            Phrases_Continue_Anyway,

            Phrases_Linearity_Points,
            Phrases_Number_of_linearity_points_must_be_between__,
            Phrases_Update_Grid,
            Phrases_Number_of_Points,
            Phrases_Setup,
            Phrases_Graph,
            Phrases_Save_Adjustment,
            Phrases_Calculate_Adjustment,
            Phrases_Set_the_active_range_before__,
            Phrases_Linearity_coefficient_index_must_be__,
            Phrases_Linearity_pressure_index_must_be__,
            Phrases_Please_set_all_reference_and_actual_pressures_before__,
            Phrases_Unable_to_adjust_with_the_existing__,
            Phrases_Unable_to_adjust_with_the_input_data__,
            Phrases_Please_try_again,
            Phrases_Take_Reading,
            Phrases_Minimum_point_must_be__,
            Phrases_Maximum_point_must_be__,
            Phrases_Linearity_reference_pressure_and_actual_pressure_not_differ__,
            Phrases_Please_set_the_reference_pressure_before_the_actual__,
            Phrases_Pressure,
            Phrases_Must_be_in_psi__,

            Phrases_Select_number_format,
            Phrases_Decimal,
            Phrases_Exponential,

            Phrases_Enter_Resistor_,
            Phrases_Analog_Zero,
            Phrases_Analog_Span
        }

        /// <summary>
        /// The selection is stored without validation, so an out-of-range value cast to
        /// LanguageSelection is accepted here and only shows up later as default-branch (English)
        /// behaviour.
        /// </summary>
        public cLanguage(LanguageSelection selectLang)
        {
            eLanguageSelection = selectLang;
        }

        /// <summary>
        /// Read on every FindPhrase and ConvertRadixChar call rather than cached. Setting it
        /// switches all later output to the new language without constructing a new object, but
        /// text already placed elsewhere keeps whatever language it had when it was fetched.
        /// </summary>
        public LanguageSelection eLanguageSelection { get; set; }

        /// <summary>
        /// Finds the text for phraseType in two steps: the outer switch picks the key, then an
        /// inner switch on eLanguageSelection picks the English, German or default wording. Only
        /// the linearity reference-versus-actual message reads dRangeSpan; every other key ignores
        /// it, so callers can leave it at its default of 1.00. Most results are fixed literals. A
        /// few are built per call from Constants, from integer or double literals, or from a
        /// freshly made cCommon, so those texts pick up changes to the values they are built from.
        /// </summary>
        public String FindPhrase(cLanguage.Phrases phraseType, double dRangeSpan = 1.00)
        {
            // C# forbids falling from one case section into the next. Every inner switch below
            // returns on all three branches, including its default, so the end of each outer
            // section can never be reached and no break statements are needed. A new key must
            // follow the same pattern, or the compiler rejects the missing break.
            switch (phraseType)
            {
                // The product title is returned unchanged in every branch, so switching language
                // never alters the window or heading text that uses this key.
                case Phrases.Phrases_Valraren_Cal_Sled_Utility:
                    switch (eLanguageSelection)
                    {
                        case LanguageSelection.LS_ENGLISH:
                            return "Valraren Transducer Utility";
                        case LanguageSelection.LS_GERMAN:
                            return "Valraren Transducer Utility";
                        // Each inner default branch is reached only when eLanguageSelection holds
                        // a value other than the two named members, for example
                        // (LanguageSelection)2. In every key below, this branch returns English
                        // wording.
                        default:
                            return "Valraren Transducer Utility";
                    }

                // The German text here is the same word that Phrases_Setup returns in German, so
                // the two keys cannot be told apart on screen when German is selected, although
                // they differ in English.
                case Phrases.Phrases_Program_Setup_Information:
                    switch (eLanguageSelection)
                    {
                        case LanguageSelection.LS_ENGLISH:
                            return "Program Setup Information";
                        case LanguageSelection.LS_GERMAN:
                            return "Einstellungen";
                        default:
                            return "Program Setup Information";
                    }

                // The German branch translates the label itself, so a language chooser that uses
                // this key relabels itself when the selection changes.
                case Phrases.Phrases_Language:
                    switch (eLanguageSelection)
                    {
                        case LanguageSelection.LS_ENGLISH:
                            return "Language";
                        case LanguageSelection.LS_GERMAN:
                            return "Sprache";
                        default:
                            return "Language";
                    }

                // The language names are translated into the current language, so with German
                // selected this key yields the German word for English, not the word English.
                case Phrases.Phrases_English:
                    switch (eLanguageSelection)
                    {
                        case LanguageSelection.LS_ENGLISH:
                            return "English";
                        case LanguageSelection.LS_GERMAN:
                            return "Englisch";
                        default:
                            return "English";
                    }

                case Phrases.Phrases_German:
                    switch (eLanguageSelection)
                    {
                        case LanguageSelection.LS_ENGLISH:
                            return "German";
                        case LanguageSelection.LS_GERMAN:
                            return "Deutsch";
                        default:
                            return "German";
                    }

                // The English text is Exit and the German text is the German word for Close, so
                // the two languages label the same action with different verbs.
                case Phrases.Phrases_Exit:
                    switch (eLanguageSelection)
                    {
                        case LanguageSelection.LS_ENGLISH:
                            return "Exit";
                        case LanguageSelection.LS_GERMAN:
                            return "Schließen";
                        default:
                            return "Exit";
                    }

                // The German branch uses the German noun for communication, so a group or menu
                // labelled with this key changes width between languages.
                case Phrases.Phrases_Communications:
                    switch (eLanguageSelection)
                    {
                        case LanguageSelection.LS_ENGLISH:
                            return "Communications";
                        case LanguageSelection.LS_GERMAN:
                            return "Kommunikation";
                        default:
                            return "Communications";
                    }

                // The German wording puts the verb first, Zurücksetzen, followed by Kommunikation,
                // so it is noticeably longer than the English.
                case Phrases.Phrases_Reset_Communication:
                    switch (eLanguageSelection)
                    {
                        case LanguageSelection.LS_ENGLISH:
                            return "Reset Communication";
                        case LanguageSelection.LS_GERMAN:
                            return "Zurücksetzen Kommunikation";
                        default:
                            return "Reset Communication";
                    }

                // Port, Baud and Rescan return identical text in all three branches, so these
                // labels never change with the language setting.
                case Phrases.Phrases_Port:
                    switch (eLanguageSelection)
                    {
                        case LanguageSelection.LS_ENGLISH:
                            return "Port";
                        case LanguageSelection.LS_GERMAN:
                            return "Port";
                        default:
                            return "Port";
                    }

                case Phrases.Phrases_Baud:
                    switch (eLanguageSelection)
                    {
                        case LanguageSelection.LS_ENGLISH:
                            return "Baud";
                        case LanguageSelection.LS_GERMAN:
                            return "Baud";
                        default:
                            return "Baud";
                    }

                case Phrases.Phrases_Rescan:
                    switch (eLanguageSelection)
                    {
                        case LanguageSelection.LS_ENGLISH:
                            return "Rescan";
                        case LanguageSelection.LS_GERMAN:
                            return "Rescan";
                        default:
                            return "Rescan";
                    }

                // The German text inserts a hyphen, DUT-Adresse, while the English keeps a space,
                // so string comparisons against this label depend on the language.
                case Phrases.Phrases_DUT_Address:
                    switch (eLanguageSelection)
                    {
                        case LanguageSelection.LS_ENGLISH:
                            return "DUT Address";
                        case LanguageSelection.LS_GERMAN:
                            return "DUT-Adresse";
                        default:
                            return "DUT Address";
                    }

                // Returns the bare word without a colon, unlike the colon-terminated calibration
                // field labels further down.
                case Phrases.Phrases_Type:
                    switch (eLanguageSelection)
                    {
                        case LanguageSelection.LS_ENGLISH:
                            return "Type";
                        case LanguageSelection.LS_GERMAN:
                            return "Typ";
                        default:
                            return "Type";
                    }

                // This key and Phrases_Single_Transducer return the same text in each language, so
                // either one can label a plain transducer with identical output.
                case Phrases.Phrases_Transducer:
                    switch (eLanguageSelection)
                    {
                        case LanguageSelection.LS_ENGLISH:
                            return "Transducer";
                        case LanguageSelection.LS_GERMAN:
                            return "Druckmessumformer";
                        default:
                            return "Transducer";
                    }

                case Phrases.Phrases_Found:
                    switch (eLanguageSelection)
                    {
                        case LanguageSelection.LS_ENGLISH:
                            return "Found";
                        case LanguageSelection.LS_GERMAN:
                            return "Gefunden";
                        default:
                            return "Found";
                    }

                // The German text is a word-for-word form of As Found and keeps the capital G on
                // the second word.
                case Phrases.Phrases_As_Found:
                    switch (eLanguageSelection)
                    {
                        case LanguageSelection.LS_ENGLISH:
                            return "As Found";
                        case LanguageSelection.LS_GERMAN:
                            return "Wie Gefunden";
                        default:
                            return "As Found";
                    }

                // Both languages end with three dots, giving a progress-style label that reads the
                // same way in English and German.
                case Phrases.Phrases_Connecting:
                    switch (eLanguageSelection)
                    {
                        case LanguageSelection.LS_ENGLISH:
                            return "Connecting...";
                        case LanguageSelection.LS_GERMAN:
                            return "Anschließen...";
                        default:
                            return "Connecting...";
                    }

                // Both branches return a short Com Test label. The German one only adds a hyphen,
                // Com-Test.
                case Phrases.Phrases_Quick_Com_Test:
                    switch (eLanguageSelection)
                    {
                        case LanguageSelection.LS_ENGLISH:
                            return "Com Test";
                        case LanguageSelection.LS_GERMAN:
                            return "Com-Test";
                        default:
                            return "Com Test";
                    }

                // The German text, Automatische Erkennung, is much longer than the English Auto
                // Detect, so any fixed-width control showing it has to fit the longer string.
                case Phrases.Phrases_Auto_Detect_Transducer:
                    switch (eLanguageSelection)
                    {
                        case LanguageSelection.LS_ENGLISH:
                            return "Auto Detect";
                        case LanguageSelection.LS_GERMAN:
                            return "Automatische Erkennung";
                        default:
                            return "Auto Detect";
                    }

                case Phrases.Phrases_Success:
                    switch (eLanguageSelection)
                    {
                        case LanguageSelection.LS_ENGLISH:
                            return "Success";
                        case LanguageSelection.LS_GERMAN:
                            return "Erfolgreich";
                        default:
                            return "Success";
                    }

                // Full-sentence message without a trailing period in either language, so a caller
                // that appends further text to it controls the punctuation.
                case Phrases.Phrases_No_Communication__:
                    switch (eLanguageSelection)
                    {
                        case LanguageSelection.LS_ENGLISH:
                            return "No communication with transducer";
                        case LanguageSelection.LS_GERMAN:
                            return "Keine Kommunikation mit Druckmessumformer";
                        default:
                            return "No communication with transducer";
                    }

                // The German wording reuses the same noun as Phrases_Transducer's German branch,
                // so the transducer terms stay consistent across messages.
                case Phrases.Phrases_Transducer_Not_Found:
                    switch (eLanguageSelection)
                    {
                        case LanguageSelection.LS_ENGLISH:
                            return "No Transducer found";
                        case LanguageSelection.LS_GERMAN:
                            return "Kein Druckmessumformer gefunden";
                        default:
                            return "No Transducer found";
                    }

                case Phrases.Phrases_Single_Transducer:
                    switch (eLanguageSelection)
                    {
                        case LanguageSelection.LS_ENGLISH:
                            return "Transducer";
                        case LanguageSelection.LS_GERMAN:
                            return "Druckmessumformer";
                        default:
                            return "Transducer";
                    }

                // The English adds a plural s to Turndowns while the German keeps Turndown
                // singular; both are returned exactly as written.
                case Phrases.Phrases_Single_Transducer_With_Turndowns:
                    switch (eLanguageSelection)
                    {
                        case LanguageSelection.LS_ENGLISH:
                            return "Transducer with Turndowns";
                        case LanguageSelection.LS_GERMAN:
                            return "Druckmessumformer mit Turndown";
                        default:
                            return "Transducer with Turndowns";
                    }

                // The German text describes a two-range transducer,
                // Zweibereichs-Druckmessumformer, and is one of the longest labels in this switch.
                case Phrases.Phrases_Dual_Transducer:
                    switch (eLanguageSelection)
                    {
                        case LanguageSelection.LS_ENGLISH:
                            return "Dual Transducer";
                        case LanguageSelection.LS_GERMAN:
                            return "Zweibereichs-Druckmessumformer";
                        default:
                            return "Dual Transducer";
                    }

                case Phrases.Phrases_Calibrate:
                    switch (eLanguageSelection)
                    {
                        case LanguageSelection.LS_ENGLISH:
                            return "Calibrate";
                        case LanguageSelection.LS_GERMAN:
                            return "Kalibrieren";
                        default:
                            return "Calibrate";
                    }

                // Turndown 1 and Turndown 2 are the same in every branch, so only the digit
                // distinguishes them whatever the language.
                case Phrases.Phrases_Turndown_1:
                    switch (eLanguageSelection)
                    {
                        case LanguageSelection.LS_ENGLISH:
                            return "Turndown 1";
                        case LanguageSelection.LS_GERMAN:
                            return "Turndown 1";
                        default:
                            return "Turndown 1";
                    }

                case Phrases.Phrases_Turndown_2:
                    switch (eLanguageSelection)
                    {
                        case LanguageSelection.LS_ENGLISH:
                            return "Turndown 2";
                        case LanguageSelection.LS_GERMAN:
                            return "Turndown 2";
                        default:
                            return "Turndown 2";
                    }

                // Channel A and Channel B use the German word Kanal in the German branch.
                // Phrases_Master and Phrases_Slave further down return these same strings.
                case Phrases.Phrases_Channel_A:
                    switch (eLanguageSelection)
                    {
                        case LanguageSelection.LS_ENGLISH:
                            return "Channel A";
                        case LanguageSelection.LS_GERMAN:
                            return "Kanal A";
                        default:
                            return "Channel A";
                    }

                case Phrases.Phrases_Channel_B:
                    switch (eLanguageSelection)
                    {
                        case LanguageSelection.LS_ENGLISH:
                            return "Channel B";
                        case LanguageSelection.LS_GERMAN:
                            return "Kanal B";
                        default:
                            return "Channel B";
                    }

                case Phrases.Phrases_Calibration_Information:
                    switch (eLanguageSelection)
                    {
                        case LanguageSelection.LS_ENGLISH:
                            return "Calibration Information";
                        case LanguageSelection.LS_GERMAN:
                            return "Informationen zur Kalibrierung";
                        default:
                            return "Calibration Information";
                    }

                // The German text joins the loan word Live with Kalibrierung by a hyphen. The
                // English is two separate words.
                case Phrases.Phrases_Live_Cal_:
                    switch (eLanguageSelection)
                    {
                        case LanguageSelection.LS_ENGLISH:
                            return "Live Calibration";
                        case LanguageSelection.LS_GERMAN:
                            return "Live-Kalibrierung";
                        default:
                            return "Live Calibration";
                    }

                // From here to Phrases_Calibration_, the texts end with a colon in both languages,
                // so a value shown after them needs its own spacing from the caller.
                case Phrases.Phrases_Serial_Number_:
                    switch (eLanguageSelection)
                    {
                        case LanguageSelection.LS_ENGLISH:
                            return "Serial Number:";
                        case LanguageSelection.LS_GERMAN:
                            return "Seriennummer:";
                        default:
                            return "Serial Number:";
                    }

                case Phrases.Phrases_Model_:
                    switch (eLanguageSelection)
                    {
                        case LanguageSelection.LS_ENGLISH:
                            return "Model:";
                        case LanguageSelection.LS_GERMAN:
                            // The German text for the model label is Typ:, which matches the
                            // German text of Phrases_Type except for the colon.
                            return "Typ:";
                        default:
                            return "Model:";
                    }

                case Phrases.Phrases_Software_Ver_:
                    switch (eLanguageSelection)
                    {
                        case LanguageSelection.LS_ENGLISH:
                            return "Software Ver:";
                        case LanguageSelection.LS_GERMAN:
                            return "Software-Ver:";
                        default:
                            return "Software Ver:";
                    }

                case Phrases.Phrases_Cal_Date_:
                    switch (eLanguageSelection)
                    {
                        case LanguageSelection.LS_ENGLISH:
                            return "Cal Date:";
                        case LanguageSelection.LS_GERMAN:
                            return "Kalibrierdatum:";
                        default:
                            return "Cal Date:";
                    }

                // The parenthesised DKD tag is kept verbatim in both languages, and only the words
                // before it are translated.
                case Phrases.Phrases_Cal_ID_:
                    switch (eLanguageSelection)
                    {
                        case LanguageSelection.LS_ENGLISH:
                            return "Cal ID# (DKD):";
                        case LanguageSelection.LS_GERMAN:
                            return "Zeugnis-Nr. (DKD):";
                        default:
                            return "Cal ID# (DKD):";
                    }

                // The percent sign and the colon are part of the returned text, and the string is
                // the same in all branches.
                case Phrases.Phrases_Filter_:
                    switch (eLanguageSelection)
                    {
                        case LanguageSelection.LS_ENGLISH:
                            return "Filter %:";
                        case LanguageSelection.LS_GERMAN:
                            return "Filter %:";
                        default:
                            return "Filter %:";
                    }

                case Phrases.Phrases_Units_:
                    switch (eLanguageSelection)
                    {
                        case LanguageSelection.LS_ENGLISH:
                            return "Units:";
                        case LanguageSelection.LS_GERMAN:
                            return "Einheit:";
                        default:
                            return "Units:";
                    }

                case Phrases.Phrases_P_Type_:
                    switch (eLanguageSelection)
                    {
                        case LanguageSelection.LS_ENGLISH:
                            return "P Type:";
                        case LanguageSelection.LS_GERMAN:
                            return "Druck Typ:";
                        default:
                            return "P Type:";
                    }

                case Phrases.Phrases_P_Min_:
                    switch (eLanguageSelection)
                    {
                        case LanguageSelection.LS_ENGLISH:
                            return "P Min:";
                        case LanguageSelection.LS_GERMAN:
                            return "Min. Druck:";
                        default:
                            return "P Min:";
                    }

                case Phrases.Phrases_P_Max_:
                    switch (eLanguageSelection)
                    {
                        case LanguageSelection.LS_ENGLISH:
                            return "P Max:";
                        case LanguageSelection.LS_GERMAN:
                            return "Max. Druck:";
                        default:
                            return "P Max:";
                    }

                case Phrases.Phrases_A_Min_:
                    switch (eLanguageSelection)
                    {
                        case LanguageSelection.LS_ENGLISH:
                            return "Analog Min:";
                        case LanguageSelection.LS_GERMAN:
                            return "Min. Analog:";
                        default:
                            return "Analog Min:";
                    }

                case Phrases.Phrases_A_Max_:
                    switch (eLanguageSelection)
                    {
                        case LanguageSelection.LS_ENGLISH:
                            return "Analog Max:";
                        case LanguageSelection.LS_GERMAN:
                            return "Max. Analog:";
                        default:
                            return "Analog Max:";
                    }

                // Unlike the neighbouring colon-terminated labels, this text has no trailing colon
                // in any branch.
                case Phrases.Phrases_A_Calibration_:
                    switch (eLanguageSelection)
                    {
                        case LanguageSelection.LS_ENGLISH:
                            return "Analog Calibration";
                        case LanguageSelection.LS_GERMAN:
                            return "Kalibrierung Analog";
                        default:
                            return "Analog Calibration";
                    }

                case Phrases.Phrases_Address_:
                    switch (eLanguageSelection)
                    {
                        case LanguageSelection.LS_ENGLISH:
                            return "Address:";
                        case LanguageSelection.LS_GERMAN:
                            return "Adresse:";
                        default:
                            return "Address:";
                    }

                case Phrases.Phrases_Accuracy_:
                    switch (eLanguageSelection)
                    {
                        case LanguageSelection.LS_ENGLISH:
                            return "Accuracy:";
                        case LanguageSelection.LS_GERMAN:
                            return "Genauigkeit:";
                        default:
                            return "Accuracy:";
                    }

                case Phrases.Phrases_Calibration_:
                    switch (eLanguageSelection)
                    {
                        case LanguageSelection.LS_ENGLISH:
                            return "Calibration:";
                        case LanguageSelection.LS_GERMAN:
                            return "Kalibrierung:";
                        default:
                            return "Calibration:";
                    }

                // The German branch returns Nullpunkt, a longer compound than the English Zero,
                // which matters for buttons sized to the text.
                case Phrases.Phrases_Zero:
                    switch (eLanguageSelection)
                    {
                        case LanguageSelection.LS_ENGLISH:
                            return "Zero";
                        case LanguageSelection.LS_GERMAN:
                            return "Nullpunkt";
                        default:
                            return "Zero";
                    }

                case Phrases.Phrases_Span:
                    switch (eLanguageSelection)
                    {
                        case LanguageSelection.LS_ENGLISH:
                            return "Span";
                        case LanguageSelection.LS_GERMAN:
                            return "Spanne";
                        default:
                            return "Span";
                    }

                // The English abbreviates to 2-pt Cal while the German spells out 2-Punkt
                // Kalibrierung. The analog variant below follows the same pattern with Analog
                // inserted.
                case Phrases.Phrases_Two_pt_Cal:
                    switch (eLanguageSelection)
                    {
                        case LanguageSelection.LS_ENGLISH:
                            return "2-pt Cal";
                        case LanguageSelection.LS_GERMAN:
                            return "2-Punkt Kalibrierung";
                        default:
                            return "2-pt Cal";
                    }

                case Phrases.Phrases_Ana_Two_pt_Cal:
                    switch (eLanguageSelection)
                    {
                        case LanguageSelection.LS_ENGLISH:
                            return "2-pt Analog Cal";
                        case LanguageSelection.LS_GERMAN:
                            return "2-Punkt Analog Kalibrierung";
                        default:
                            return "2-pt Analog Cal";
                    }

                // Phrases_Linearity_Coefficients returns this same text in every branch, so both
                // keys display identically.
                case Phrases.Phrases_Linearity_Correction:
                    switch (eLanguageSelection)
                    {
                        case LanguageSelection.LS_ENGLISH:
                            return "Linearity Correction";
                        case LanguageSelection.LS_GERMAN:
                            return "Linearitätskorrektur";
                        default:
                            return "Linearity Correction";
                    }

                // The German sentence is a full phrase meaning reset to factory calibration, far
                // longer than the English Restore Factory Cal.
                case Phrases.Phrases_Restore_Factory_Cal:
                    switch (eLanguageSelection)
                    {
                        case LanguageSelection.LS_ENGLISH:
                            return "Restore Factory Cal";
                        case LanguageSelection.LS_GERMAN:
                            return "Zurücksetzen auf Werkskalibierung";
                        default:
                            return "Restore Factory Cal";
                    }

                // The German text adds the word for current, Aktueller Messwert:, so it is longer
                // than the plain English Reading:.
                case Phrases.Phrases_Reading_:
                    switch (eLanguageSelection)
                    {
                        case LanguageSelection.LS_ENGLISH:
                            return "Reading:";
                        case LanguageSelection.LS_GERMAN:
                            return "Aktueller Messwert:";
                        default:
                            return "Reading:";
                    }

                case Phrases.Phrases_Tare:
                    switch (eLanguageSelection)
                    {
                        case LanguageSelection.LS_ENGLISH:
                            return "Tare";
                        case LanguageSelection.LS_GERMAN:
                            return "Tarieren";
                        default:
                            return "Tare";
                    }

                // The German wording puts the noun first, Tarierung zurücksetzen, so it does not
                // share a prefix with Phrases_Tare's German text.
                case Phrases.Phrases_Reset_Tare:
                    switch (eLanguageSelection)
                    {
                        case LanguageSelection.LS_ENGLISH:
                            return "Reset Tare";
                        case LanguageSelection.LS_GERMAN:
                            return "Tarierung zurücksetzen";
                        default:
                            return "Reset Tare";
                    }

                case Phrases.Phrases_Save:
                    switch (eLanguageSelection)
                    {
                        case LanguageSelection.LS_ENGLISH:
                            return "Save";
                        case LanguageSelection.LS_GERMAN:
                            return "Speichern";
                        default:
                            return "Save";
                    }
                
                // Saving... and Save as... carry three dots in both languages, while plain Save
                // has none.
                case Phrases.Phrases_Saving:
                    switch (eLanguageSelection)
                    {
                        case LanguageSelection.LS_ENGLISH:
                            return "Saving...";
                        case LanguageSelection.LS_GERMAN:
                            return "Speichern...";
                        default:
                            return "Saving...";
                    }

                case Phrases.Phrases_Save_as:
                    switch (eLanguageSelection)
                    {
                        case LanguageSelection.LS_ENGLISH:
                            return "Save as...";
                        case LanguageSelection.LS_GERMAN:
                            return "Speichern als...";
                        default:
                            return "Save as...";
                    }

                // This text and Phrases_Otherwise_any__ form two sentences of one notice. The
                // German first sentence names clicking Speichern to secure the calibration, so it
                // is longer than the English.
                case Phrases.Phrases_Press_Save__:
                    switch (eLanguageSelection)
                    {
                        case LanguageSelection.LS_ENGLISH:
                            return "Press save when complete!";
                        case LanguageSelection.LS_GERMAN:
                            return "Zum Sichern der Kalibrierung auf Speichern klicken!";
                        default:
                            return "Press save when complete!";
                    }

                // Second sentence of the save notice. Both languages state that unsaved changes do
                // not survive switching the power off and on again.
                case Phrases.Phrases_Otherwise_any__:
                    switch (eLanguageSelection)
                    {
                        case LanguageSelection.LS_ENGLISH:
                            return "Otherwise any changes will not be saved after a power cycle.";
                        case LanguageSelection.LS_GERMAN:
                            return "Anderenfalls sind Änderungen nach dem aus- und wieder einschalten nicht verfügbar.";
                        default:
                            return "Otherwise any changes will not be saved after a power cycle.";
                    }

              case Phrases.Phrases_Reference:
                    switch (eLanguageSelection)
                    {
                        case LanguageSelection.LS_ENGLISH:
                            return "Reference";
                        case LanguageSelection.LS_GERMAN:
                            return "Referenz";
                        default:
                            return "Reference";
                    }

                // The German branch uses Prüfling, the item under test, rather than a literal
                // translation of Actual. The upscale, downscale and average variants below build
                // on the same word.
                case Phrases.Phrases_Actual:
                    switch (eLanguageSelection)
                    {
                        case LanguageSelection.LS_ENGLISH:
                            return "Actual";
                        case LanguageSelection.LS_GERMAN:
                            return "Prüfling";
                        default:
                            return "Actual";
                    }

              case Phrases.Phrases_Actual_Upscale:
                    switch (eLanguageSelection)
                    {
                        case LanguageSelection.LS_ENGLISH:
                            return "Actual Upscale";
                        case LanguageSelection.LS_GERMAN:
                            return "Prüfling aufwärts";
                        default:
                            return "Actual Upscale";
                    }

                // The German direction words here and in Phrases_Downscale start with a lower-case
                // letter, aufwärts and abwärts, so they read as continuations when joined after
                // another label.
                case Phrases.Phrases_Upscale:
                    switch (eLanguageSelection)
                    {
                        case LanguageSelection.LS_ENGLISH:
                            return "Upscale";
                        case LanguageSelection.LS_GERMAN:
                            return "aufwärts";
                        default:
                            return "Upscale";
                    }

                case Phrases.Phrases_Actual_Downscale:
                    switch (eLanguageSelection)
                    {
                        case LanguageSelection.LS_ENGLISH:
                            return "Actual Downscale";
                        case LanguageSelection.LS_GERMAN:
                            return "Prüfling abwärts";
                        default:
                            return "Actual Downscale";
                    }

                case Phrases.Phrases_Downscale:
                    switch (eLanguageSelection)
                    {
                        case LanguageSelection.LS_ENGLISH:
                            return "Downscale";
                        case LanguageSelection.LS_GERMAN:
                            return "abwärts";
                        default:
                            return "Downscale";
                    }

                // The German text combines the two lower-case direction words with und, which
                // keeps it consistent with Phrases_Upscale and Phrases_Downscale.
                case Phrases.Phrases_Upscale_and_Downscale:
                    switch (eLanguageSelection)
                    {
                        case LanguageSelection.LS_ENGLISH:
                            return "Upscale and Downscale";
                        case LanguageSelection.LS_GERMAN:
                            return "aufwärts und abwärts";
                        default:
                            return "Upscale and Downscale";
                    }

                case Phrases.Phrases_Actual_Average:
                    switch (eLanguageSelection)
                    {
                        case LanguageSelection.LS_ENGLISH:
                            return "Actual Average";
                        case LanguageSelection.LS_GERMAN:
                            return "Prüfling Mittelwert";
                        default:
                            return "Actual Average";
                    }

                // The German text, Einfach, is a single word, while the English is One direction.
                case Phrases.Phrases_One_direction:
                    switch (eLanguageSelection)
                    {
                        case LanguageSelection.LS_ENGLISH:
                            return "One direction";
                        case LanguageSelection.LS_GERMAN:
                            return "Einfach";
                        default:
                            return "One direction";
                    }

                case Phrases.Phrases_Average:
                    switch (eLanguageSelection)
                    {
                        case LanguageSelection.LS_ENGLISH:
                            return "Average";
                        case LanguageSelection.LS_GERMAN:
                            return "Mittelwert";
                        default:
                            return "Average";
                    }

                // The English text is longer than Phrases_Average's, but the German branch returns
                // the same Mittelwert as that key.
                case Phrases.Phrases_Average__:
                    switch (eLanguageSelection)
                    {   
                        case LanguageSelection.LS_ENGLISH:
                            return "Average of both directions";
                        case LanguageSelection.LS_GERMAN:
                            return "Mittelwert";
                        default:
                            return "Average of both directions";
                    }

                // The returned English text says Paste rather than Load, and the German says
                // Einfügen aus Zwischenablage, both describing taking data from the clipboard.
                case Phrases.Phrases_Load_data_from_clipboard:
                    switch (eLanguageSelection)
                    {
                        case LanguageSelection.LS_ENGLISH:
                            return "Paste data from clipboard";
                        case LanguageSelection.LS_GERMAN:
                            return "Einfügen aus Zwischenablage";
                        default:
                            return "Paste data from clipboard";
                    }

                // Returns exactly the Phrases_Channel_A texts, and Phrases_Slave below returns the
                // Phrases_Channel_B texts. Changing a channel label therefore means editing both
                // keys to keep them aligned.
                case Phrases.Phrases_Master:
                    switch (eLanguageSelection)
                    {
                        case LanguageSelection.LS_ENGLISH:
                            return "Channel A";
                        case LanguageSelection.LS_GERMAN:
                            return "Kanal A";
                        default:
                            return "Channel A";
                    }

                case Phrases.Phrases_Slave:
                    switch (eLanguageSelection)
                    {
                        case LanguageSelection.LS_ENGLISH:
                            return "Channel B";
                        case LanguageSelection.LS_GERMAN:
                            return "Kanal B";
                        default:
                            return "Channel B";
                    }

                case Phrases.Phrases_Linearity_Coefficients:
                    switch (eLanguageSelection)
                    {
                        case LanguageSelection.LS_ENGLISH:
                            return "Linearity Correction";
                        case LanguageSelection.LS_GERMAN:
                            return "Linearitätskorrektur";
                        default:
                            return "Linearity Correction";
                    }

                // This prompt and the three after it end with a trailing space after in, so text
                // appended directly to the result stays separated by one space.
                case Phrases.Phrases_Enter_true__:
                    switch (eLanguageSelection)
                    {
                        case LanguageSelection.LS_ENGLISH:
                            return "Enter true pressure value in ";
                        case LanguageSelection.LS_GERMAN:
                            return "Eingabe des Referenzdruckwertes in ";
                        default:
                            return "Enter true pressure value in ";
                    }

                // The German voltage prompts end on in followed by a space, the same as the
                // English, so appended text stays separated in both languages.
                case Phrases.Phrases_Enter_measured_voltage__:
                    switch (eLanguageSelection)
                    {
                        case LanguageSelection.LS_ENGLISH:
                            return "Enter measured voltage value in ";
                        case LanguageSelection.LS_GERMAN:
                            return "Geben Sie den gemessenen Spannungswert in ";
                        default:
                            return "Enter measured voltage value in ";
                    }

                case Phrases.Phrases_Enter_full__:
                    switch (eLanguageSelection)
                    {
                        case LanguageSelection.LS_ENGLISH:
                            return "Enter full scale pressure value in ";
                        case LanguageSelection.LS_GERMAN:
                            return "Eingabe des Prüflingdruckwertes in ";
                        default:
                            return "Enter full scale pressure value in ";
                    }

                case Phrases.Phrases_Enter_full_v__:
                    switch (eLanguageSelection)
                    {
                        case LanguageSelection.LS_ENGLISH:
                            return "Enter full scale voltage value in ";
                        case LanguageSelection.LS_GERMAN:
                            return "Geben Sie den vollen Spannungswert in ";
                        default:
                            return "Enter full scale voltage value in ";
                    }

                // The letter X is literal text in both languages. This method does not replace it,
                // so the returned string still contains the X.
                case Phrases.Phrases_Apply__:
                    switch (eLanguageSelection)
                    {
                        case LanguageSelection.LS_ENGLISH:
                            return "Apply a pressure close to X and enter the true applied value in ";
                        case LanguageSelection.LS_GERMAN:
                            return "Druckwerte nahe X einstellen und Referenzdruckwert eingeben in ";
                        default:
                            return "Apply a pressure close to X and enter the true applied value in ";
                    }

                case Phrases.Phrases_Back:
                    switch (eLanguageSelection)
                    {
                        case LanguageSelection.LS_ENGLISH:
                            return "Back";
                        case LanguageSelection.LS_GERMAN:
                            return "Zurück";
                        default:
                            return "Back";
                    }

                // Every branch returns a complete sentence that already asks the user to try
                // again, so it can be shown without adding Phrases_Please_try_again.
                case Phrases.Phrases_Invalid_true_p__:
                    switch (eLanguageSelection)
                    {
                        case LanguageSelection.LS_ENGLISH:
                            return "Invalid true pressure value. Please try again";
                        case LanguageSelection.LS_GERMAN:
                            return "Ungueltiger wahrer Druckwert. Bitte versuchen Sie es erneut.";
                        default:
                            return "Invalid true pressure value. Please try again";
                    }

                case Phrases.Phrases_Invalid_true_v__:
                    switch (eLanguageSelection)
                    {
                        case LanguageSelection.LS_ENGLISH:
                            return "Invalid true voltage value. Please try again";
                        case LanguageSelection.LS_GERMAN:
                            return "Ungültiger wahrer Spannungswert. Bitte versuche es erneut.";
                        default:
                            return "Invalid true voltage value. Please try again";
                    }

                case Phrases.Phrases_Invalid_input:
                    switch (eLanguageSelection)
                    {
                        case LanguageSelection.LS_ENGLISH:
                            return "Invalid input";
                        case LanguageSelection.LS_GERMAN:
                            return "Ungueltige Eingabe";
                        default:
                            return "Invalid input";
                    }

                // Same wording as Phrases_Invalid_input plus a retry sentence. Only this key ends
                // with a period in English.
                case Phrases.Phrases_Invalid_input_Please_try_again:
                    switch (eLanguageSelection)
                    {
                        case LanguageSelection.LS_ENGLISH:
                            return "Invalid input. Please try again.";
                        case LanguageSelection.LS_GERMAN:
                            return "Ungueltige Eingabe. Bitte versuchen Sie es erneut.";
                        default:
                            return "Invalid input. Please try again.";
                    }

                // The German sentence names a Drucksensor, while other messages say
                // Druckmessumformer, so the two terms both appear in German output.
                case Phrases.Phrases_Unable_to_com__:
                    switch (eLanguageSelection)
                    {
                        case LanguageSelection.LS_ENGLISH:
                            return "Unable to communicate with transducer. Please try again";
                        case LanguageSelection.LS_GERMAN:
                            return "Keine Kommunikation zum Drucksensor moeglich. Bitte versuchen Sie es erneut.";
                        default:
                            return "Unable to communicate with transducer. Please try again";
                    }

                // The German branch returns the phrase for no communication rather than a literal
                // translation of error.
                case Phrases.Phrases_Com_error:
                    switch (eLanguageSelection)
                    {
                        case LanguageSelection.LS_ENGLISH:
                            return "Com error";
                        case LanguageSelection.LS_GERMAN:
                            return "Keine Kommunikation";
                        default:
                            return "Com error";
                    }

                // The zero, span and offsets messages share the same opening sentence and differ
                // only in what they say stayed unchanged.
                case Phrases.Phrases_Not_getting_valid_zero__:
                    switch (eLanguageSelection)
                    {
                        case LanguageSelection.LS_ENGLISH:
                            return "Not getting valid reading from the transducer. Zero offset unchanged!";
                        case LanguageSelection.LS_GERMAN:
                            return "Keine gueltigen Antwort vom Drucksensor erhalten. Nullpunktabgleich unverändert!";
                        default:
                            return "Not getting valid reading from the transducer. Zero offset unchanged!";
                    }

                case Phrases.Phrases_Not_getting_valid_span__:
                    switch (eLanguageSelection)
                    {
                        case LanguageSelection.LS_ENGLISH:
                            return "Not getting valid reading from the transducer. Span offset unchanged!";
                        case LanguageSelection.LS_GERMAN:
                            return "Keine gueltigen Antwort vom Drucksensor erhalten. Spannepunktabgleich unverändert!";
                        default:
                            return "Not getting valid reading from the transducer. Span offset unchanged!";
                    }

                case Phrases.Phrases_Not_getting_valid_offsets__:
                    switch (eLanguageSelection)
                    {
                        case LanguageSelection.LS_ENGLISH:
                            return "Not getting valid reading from the transducer. Offsets unchanged!";
                        case LanguageSelection.LS_GERMAN:
                            return "Keine gueltigen Antwort vom Drucksensor erhalten. Punktabgleiche unverändert!";
                        default:
                            return "Not getting valid reading from the transducer. Span offset unchanged!";
                    }

                case Phrases.Phrases_Invalid_pressure_readings:
                    switch (eLanguageSelection)
                    {
                        case LanguageSelection.LS_ENGLISH:
                            return "Invalid pressure readings";
                        case LanguageSelection.LS_GERMAN:
                            return "Ungueltige Druckwerte";
                        default:
                            return "Invalid pressure readings";
                    }

                case Phrases.Phrases_Invalid_zero_pressure_reading:
                    switch (eLanguageSelection)
                    {
                        case LanguageSelection.LS_ENGLISH:
                            return "Invalid zero pressure reading";
                        case LanguageSelection.LS_GERMAN:
                            return "Ungueltige Null Druckwert";
                        default:
                            return "Invalid zero pressure reading";
                    }

                case Phrases.Phrases_Invalid_span_pressure_reading:
                    switch (eLanguageSelection)
                    {
                        case LanguageSelection.LS_ENGLISH:
                            return "Invalid span pressure reading";
                        case LanguageSelection.LS_GERMAN:
                            return "Ungueltige Mess Druckwert";
                        default:
                            return "Invalid span pressure reading";
                    }

                // The English text contains two spaces between its sentences and the German one
                // space. Both are returned exactly as written.
                case Phrases.Phrases_The_measured_p_span__:
                    switch (eLanguageSelection)
                    {
                        case LanguageSelection.LS_ENGLISH:
                            return "The measured pressure is not close to the entered pressure.  Can't do the span correction";
                        case LanguageSelection.LS_GERMAN:
                            return "Der Messwert ist nicht nahe dem eingegebenen Druckwert. Keine Korrektur der Spanne möglich.";
                        default:
                            return "The measured pressure is not close to the entered pressure.  Can't do the span correction";
                    }

                // Short caption-style text without a trailing period in either language.
                case Phrases.Phrases_Invalid_Date_of_Calibration:
                    switch (eLanguageSelection)
                    {
                        case LanguageSelection.LS_ENGLISH:
                            return "Invalid Date of Calibration";
                        case LanguageSelection.LS_GERMAN:
                            return "Ungueltige Kalibrierdatum";
                        default:
                            return "Invalid Date of Calibration";
                    }

                case Phrases.Phrases_Invalid_Address:
                    switch (eLanguageSelection)
                    {
                        case LanguageSelection.LS_ENGLISH:
                            return "Invalid address";
                        case LanguageSelection.LS_GERMAN:
                            return "Ungültige Adresse";
                        default:
                            return "Invalid address";
                    }

                case Phrases.Phrases_Invalid_unit:
                    switch (eLanguageSelection)
                    {
                        case LanguageSelection.LS_ENGLISH:
                            return "Invalid unit";
                        case LanguageSelection.LS_GERMAN:
                            return "Ungültige Einheit";
                        default:
                            return "Invalid unit";
                    }

                // Time Interval and the two data-collection labels after it are plain captions
                // with no punctuation in either branch.
                case Phrases.Phrases_Time_Interval:
                    switch (eLanguageSelection)
                    {
                        case LanguageSelection.LS_ENGLISH:
                            return "Time Interval";
                        case LanguageSelection.LS_GERMAN:
                            return "Zeitintervall";
                        default:
                            return "Time Interval";
                    }

                case Phrases.Phrases_Collect_Data:
                    switch (eLanguageSelection)
                    {
                        case LanguageSelection.LS_ENGLISH:
                            return "Collect data";
                        case LanguageSelection.LS_GERMAN:
                            return "Daten erfassen";
                        default:
                            return "Collect data";
                    }

                case Phrases.Phrases_Stop_Collect:
                    switch (eLanguageSelection)
                    {
                        case LanguageSelection.LS_ENGLISH:
                            return "Stop Collect";
                        case LanguageSelection.LS_GERMAN:
                            return "Datenaufnahme beenden";
                        default:
                            return "Stop Collect";
                    }

                // The 20% here and the 90% in the next key are fixed text. This method performs no
                // pressure comparison, and each message ends with a yes-or-no question.
                case Phrases.Phrases_The_pressure_should_be_within_20__:
                    switch (eLanguageSelection)
                    {
                        case LanguageSelection.LS_ENGLISH:
                            return "The pressure should be within 20% of the minimum pressure range to do this. Are you sure?";
                        case LanguageSelection.LS_GERMAN:
                            return "Der Druckwert sollte innerhalb 20% des minimalen Durckwertes sein um diesen Befehl auszuführen. Sind Sie sicher?";
                        default:
                            return "The pressure should be within 20% of the minimum pressure range to do this. Are you sure?";
                    }

                case Phrases.Phrases_The_pressure_should_be_within_90__:
                    switch (eLanguageSelection)
                    {
                        case LanguageSelection.LS_ENGLISH:
                            return "The pressure should be within 90% of the maximum pressure range to do this. Are you sure?";
                        case LanguageSelection.LS_GERMAN:
                            return "Der Druckwert sollte innerhalb 90% des maximalen Durckwertes sein um diesen Befehl auszuführen. Sind Sie sicher?";
                        default:
                            return "The pressure should be within 90% of the maximum pressure range to do this. Are you sure?";
                    }

                // The limits quoted in this and the following validation messages, such as one
                // character, 6 digits, 16 characters and 0 to 99, are fixed text only. This method
                // checks none of them.
                case Phrases.Phrases_Address_must_be_1__:
                    switch (eLanguageSelection)
                    {
                        case LanguageSelection.LS_ENGLISH:
                            return "Address must be 1 character. Please try again";
                        case LanguageSelection.LS_GERMAN:
                            return "Addresse muss eine Stelle besitzten. Bitte probieren Sie es erneut.";
                        default:
                            return "Address must be 1 character. Please try again";
                    }

                // Both languages allow an asterisk besides alphanumeric characters, and the German
                // text ends with a trailing space after its final sentence.
                case Phrases.Phrases_Address_must_be_alphanumberic__:
                    switch (eLanguageSelection)
                    {
                        case LanguageSelection.LS_ENGLISH:
                            return "Address must be alphanumberic or *. Please try again";
                        case LanguageSelection.LS_GERMAN:
                            return "Addresse muss alphanumerisch oder * sein. Bitte probieren Sie es erneut. ";
                        default:
                            return "Address must be alphanumberic or *. Please try again";
                    }

                case Phrases.Phrases_Date_of_calibration_must_be_6_:
                    switch (eLanguageSelection)
                    {
                        case LanguageSelection.LS_ENGLISH:
                            return "Date of calibration must be 6 digits. Please try again";
                        case LanguageSelection.LS_GERMAN:
                            return "Datum der Kalibierung muss aus 6 Stellen bestehen. Bitte probieren Sie es erneut";
                        default:
                            return "Date of calibration must be 6 digits. Please try again";
                    }

                // The 16-character limit is written into both language strings, so if the limit
                // ever changes, each branch has to be edited separately.
                case Phrases.Phrases_Cal_Cert_ID_can_only_be_a_max__:
                    switch (eLanguageSelection)
                    {
                        case LanguageSelection.LS_ENGLISH:
                            return "Cal Cert ID can only be a maximum of 16 characters. Please try again";
                        case LanguageSelection.LS_GERMAN:
                            return "Die Zeugnis-Nr. darf höchstens 16 Zeichen haben. Bitte probieren Sie es erneut";
                        default:
                            return "Cal Cert ID can only be a maximum of 16 characters. Please try again";
                    }

                case Phrases.Phrases_Invalid_Cal_Cert_ID:
                    switch (eLanguageSelection)
                    {
                        case LanguageSelection.LS_ENGLISH:
                            return "Invalid Cal Cert ID";
                        case LanguageSelection.LS_GERMAN:
                            return "Ungültige Zeugnisnummer";
                        default:
                            return "Invalid Cal Cert ID";
                    }

                // The span and zero confirmations share one sentence pattern ending with a
                // question, and the two short very-large-value captions follow the same pairing.
                case Phrases.Phrases_That_is_a_huge_change_in_span__:
                    switch (eLanguageSelection)
                    {
                        case LanguageSelection.LS_ENGLISH:
                            return "That is a huge change in span. Are you sure?";
                        case LanguageSelection.LS_GERMAN:
                            return "Dies ist eine große Änderung der Spanne. Sind Sie sicher?";
                        default:
                            return "That is a huge change in span. Are you sure?";
                    }

                case Phrases.Phrases_Very_large_span_value:
                    switch (eLanguageSelection)
                    {
                        case LanguageSelection.LS_ENGLISH:
                            return "Very large span value";
                        case LanguageSelection.LS_GERMAN:
                            return "Sehr großer Wert der Spanne";
                        default:
                            return "Very large span value";
                    }

                case Phrases.Phrases_That_is_a_huge_change_in_zero__:
                    switch (eLanguageSelection)
                    {
                        case LanguageSelection.LS_ENGLISH:
                            return "That is a huge change in zero. Are you sure?";
                        case LanguageSelection.LS_GERMAN:
                            return "Dies ist eine große Änderung des Nullpunkts. Sind Sie sicher?";
                        default:
                            return "That is a huge change in zero. Are you sure?";
                    }

                case Phrases.Phrases_Very_large_zero_value:
                    switch (eLanguageSelection)
                    {
                        case LanguageSelection.LS_ENGLISH:
                            return "Very large zero value";
                        case LanguageSelection.LS_GERMAN:
                            return "Sehr großer Wert des Nullpunktes";
                        default:
                            return "Very large zero value";
                    }

                // The range 0 to 99 is literal text and must be kept in step by hand with whatever
                // bound is applied elsewhere.
                case Phrases.Phrases_Filter_must_be_between__:
                    switch (eLanguageSelection)
                    {
                        case LanguageSelection.LS_ENGLISH:
                            return "Filter must be between 0 and 99. Please try again";
                        case LanguageSelection.LS_GERMAN:
                            return "Filterwert muss zwischen 0 und 99 liegen. Bitte probieren Sie es erneut.";
                        default:
                            return "Filter must be between 0 and 99. Please try again";
                    }

                case Phrases.Phrases_Invalid_filter_value:
                    switch (eLanguageSelection)
                    {
                        case LanguageSelection.LS_ENGLISH:
                            return "Invalid filter value";
                        case LanguageSelection.LS_GERMAN:
                            return "Ungültiger Filterwert";
                        default:
                            return "Invalid filter value";
                    }

                // The German branch returns the same text as Phrases_Invalid_unit's German branch,
                // so in German the two keys read identically.
                case Phrases.Phrases_Error_using_invalid_unit_code:
                    switch (eLanguageSelection)
                    {
                        case LanguageSelection.LS_ENGLISH:
                            return "Error using invalid unit code";
                        case LanguageSelection.LS_GERMAN:
                            return "Ungültige Einheit";
                        default:
                            return "Error using invalid unit code";
                    }

                // The three clipboard and grid messages end with a period in English, except the
                // grid one, and are returned exactly as written.
                case Phrases.Phrases_Invalid_data_on_the_clipboard:
                    switch (eLanguageSelection)
                    {
                        case LanguageSelection.LS_ENGLISH:
                            return "Invalid data on the clipboard.";
                        case LanguageSelection.LS_GERMAN:
                            return "Ungültiger Daten auf der Zwischenablage.";
                        default:
                            return "Invalid data on the clipboard.";
                    }

                case Phrases.Phrases_Error_reading_data_from_the_grid:
                    switch (eLanguageSelection)
                    {
                        case LanguageSelection.LS_ENGLISH:
                            return "Error reading data from the grid";
                        case LanguageSelection.LS_GERMAN:
                            return "Fehlerhaftes Format beim Kopieren aus der Zwischenablage.";
                        default:
                            return "Error reading data from the grid";
                    }

                case Phrases.Phrases_Could_not_retrieve_data_off_the_clipboard:
                    switch (eLanguageSelection)
                    {
                        case LanguageSelection.LS_ENGLISH:
                            return "Could not retrieve data off the clipboard.";
                        case LanguageSelection.LS_GERMAN:
                            return "Es konnten keine Daten aus der Zwischenablage abgerufen werden.";
                        default:
                            return "Could not retrieve data off the clipboard.";
                    }

                case Phrases.Phrases_Completed_loading_linearity_correction:
                    switch (eLanguageSelection)
                    {
                        case LanguageSelection.LS_ENGLISH:
                            return "Completed loading linearity correction";
                        case LanguageSelection.LS_GERMAN:
                            return "Laden der Linearitätskorrektur abgeschlossen";
                        default:
                            return "Completed loading linearity correction";
                    }

                // The English and German sentences both tell the user to restore the factory
                // calibration and then retry.
                case Phrases.Phrases_Error_loading_linearity_correction__:
                    switch (eLanguageSelection)
                    {
                        case LanguageSelection.LS_ENGLISH:
                            return "Error loading linearity correction. Please restore factory settings and try again.";
                        case LanguageSelection.LS_GERMAN:
                            return "Fehler beim Laden der Linearitätskoeffizienten. Bitte auf Werkskalibierung zurücksetzen und erneut versuchen.";
                        default:
                            return "Error loading linearity correction. Please restore factory settings and try again.";
                    }

                case Phrases.Phrases_Error_during_pressure_calculation:
                    switch (eLanguageSelection)
                    {
                        case LanguageSelection.LS_ENGLISH:
                            return "Error during pressure calculation";
                        case LanguageSelection.LS_GERMAN:
                            return "Fehler während der Druckberechnung";
                        default:
                            return "Error during pressure calculation";
                    }

                case Phrases.Phrases_Error:
                    switch (eLanguageSelection)
                    {
                        case LanguageSelection.LS_ENGLISH:
                            return "Error";
                        case LanguageSelection.LS_GERMAN:
                            return "Fehler";
                        default:
                            return "Error";
                    }

                case Phrases.Phrases_Please_select_a_transducer_type:
                    switch (eLanguageSelection)
                    {
                        case LanguageSelection.LS_ENGLISH:
                            return "Please select a transducer type";
                        case LanguageSelection.LS_GERMAN:
                            return "Bitte wählen Sie einen Druckmessumformertyp";
                        default:
                            return "Please select a transducer type";
                    }

                // The English branch ends with a period. The German asks only for a com port and
                // baud without the word valid.
                case Phrases.Phrases_Please_select_a_valid_comport_and_baud__:
                    switch (eLanguageSelection)
                    {
                        case LanguageSelection.LS_ENGLISH:
                            return "Please select a valid com port and baud rate.";
                        case LanguageSelection.LS_GERMAN:
                            return "Bitte wählen Sie einen Com-Port und Baud";
                        default:
                            return "Please select a valid com port and baud rate";
                    }

                case Phrases.Phrases_Select_Type:
                    switch (eLanguageSelection)
                    {
                        case LanguageSelection.LS_ENGLISH:
                            return "Select Type";
                        case LanguageSelection.LS_GERMAN:
                            return "Wähle Typ";
                        default:
                            return "Select Type";
                    }

                case Phrases.Phrases_Restored_Factory_Cal_Success:
                    switch (eLanguageSelection)
                    {
                        case LanguageSelection.LS_ENGLISH:
                            return "Restored Factory Cal successfully";
                        case LanguageSelection.LS_GERMAN:
                            return "Zurücksetzen auf Werkskalibierung erfolgreich.";
                        default:
                            return "Restored Factory Cal successfully";
                    }

                case Phrases.Phrases_Restored_Factory_Cal_Failure:
                    switch (eLanguageSelection)
                    {
                        case LanguageSelection.LS_ENGLISH:
                            return "Restored Factory Cal failure";
                        case LanguageSelection.LS_GERMAN:
                            return "Zurücksetzen auf Werkskalibierung fehlgeschlagen.";
                        default:
                            return "Restored Factory Cal failure";
                    }

                // The full warning carries its own question, while Phrases_Continue_Anyway returns
                // only that question for use where the warning text is shown separately.
                case Phrases.Phrases_Warning_All_Entered_Data_Will_Be_Lost__:
                    switch (eLanguageSelection)
                    {
                        case LanguageSelection.LS_ENGLISH:
                            return "Warning: All entered data will be lost. Continue anyway?";
                        case LanguageSelection.LS_GERMAN:
                            return "Warnung: Bereits eingegebene Daten werden gelöscht. Trotzdem fortfahren?";
                        default:
                            return "Warning: All entered data will be lost. Continue anyway?";
                    }

                case Phrases.Phrases_Continue_Anyway:
                    switch (eLanguageSelection)
                    {
                        case LanguageSelection.LS_ENGLISH:
                            return "Continue anyway?";
                        case LanguageSelection.LS_GERMAN:
                            return "Trotzdem fortfahren?";
                        default:
                            return "Continue anyway?";
                    }

                case Phrases.Phrases_Linearity_Points:
                    switch (eLanguageSelection)
                    {
                        case LanguageSelection.LS_ENGLISH:
                            return "Linearity Points";
                        case LanguageSelection.LS_GERMAN:
                            return "Kalibrierpunkte";
                        default:
                            return "Linearity Points";
                    }

                // Built on each call by concatenating Constants.MIN_LINEARITY_CORRECTION_POINTS
                // and MAX_LINEARITY_CORRECTION_POINTS through ToString. If those constants were 2
                // and 10, the English result would read between 2 and 10. Please try again, and
                // any change to the constants appears here without editing this text.
                case Phrases.Phrases_Number_of_linearity_points_must_be_between__:
                    switch (eLanguageSelection)
                    {
                        case LanguageSelection.LS_ENGLISH:
                            return "The number of linearity points must be between " + Constants.MIN_LINEARITY_CORRECTION_POINTS.ToString() + " and " + Constants.MAX_LINEARITY_CORRECTION_POINTS.ToString() + ". Please try again";
                        case LanguageSelection.LS_GERMAN:
                            return "Die Anzahl der Kalibrierpunkte muss zwischen " + Constants.MIN_LINEARITY_CORRECTION_POINTS.ToString() + " und " + Constants.MAX_LINEARITY_CORRECTION_POINTS.ToString() + " liegen. Bitte versuchen Sie es erneut.";
                        default:
                            return "The number of linearity points must be between " + Constants.MIN_LINEARITY_CORRECTION_POINTS.ToString() + " and " + Constants.MAX_LINEARITY_CORRECTION_POINTS.ToString() + ". Please try again";
                    }

                // The German label uses the anglicised verb updaten with Felder for the grid.
                case Phrases.Phrases_Update_Grid:
                    switch (eLanguageSelection)
                    {
                        case LanguageSelection.LS_ENGLISH:
                            return "Update Grid";
                        case LanguageSelection.LS_GERMAN:
                            return "Felder updaten";
                        default:
                            return "Update Grid";
                    }

                case Phrases.Phrases_Number_of_Points:
                    switch (eLanguageSelection)
                    {
                        case LanguageSelection.LS_ENGLISH:
                            return "Number of points";
                        case LanguageSelection.LS_GERMAN:
                            return "Anzahl der Kalibrierpunkte";
                        default:
                            return "Number of points";
                    }

                // Same German word as Phrases_Program_Setup_Information, so in German this tab or
                // button label matches the setup heading.
                case Phrases.Phrases_Setup:
                    switch (eLanguageSelection)
                    {
                        case LanguageSelection.LS_ENGLISH:
                            return "Setup";
                        case LanguageSelection.LS_GERMAN:
                            return "Einstellungen";
                        default:
                            return "Setup";
                    }

                case Phrases.Phrases_Graph:
                    switch (eLanguageSelection)
                    {
                        case LanguageSelection.LS_ENGLISH:
                            return "Graph";
                        case LanguageSelection.LS_GERMAN:
                            return "Diagramm";
                        default:
                            return "Graph";
                    }

                // Save adjustment and Calculate adjustment are separate keys, so the two actions
                // keep distinct labels in both languages.
                case Phrases.Phrases_Save_Adjustment:
                    switch (eLanguageSelection)
                    {
                        case LanguageSelection.LS_ENGLISH:
                            return "Save adjustment";
                        case LanguageSelection.LS_GERMAN:
                            return "Korrektur speichen";
                        default:
                            return "Save adjustment";
                    }

                case Phrases.Phrases_Calculate_Adjustment:
                    switch (eLanguageSelection)
                    {
                        case LanguageSelection.LS_ENGLISH:
                            return "Calculate adjustment";
                        case LanguageSelection.LS_GERMAN:
                            return "Korrekturfaktoren berechnen";
                        default:
                            return "Calculate adjustment";
                    }

                case Phrases.Phrases_Set_the_active_range_before__:
                    switch (eLanguageSelection)
                    {
                        case LanguageSelection.LS_ENGLISH:
                            return "Set the active range before getting one of its parameters.";
                        case LanguageSelection.LS_GERMAN:
                            return "Kein zweiter Messbereich vorhanden.";
                        default:
                            return "Set the active range before getting one of its parameters.";
                    }

                // The bound comes from 30.ToString(), which always yields 30, because an integer's
                // ToString has no decimal separator. The German sentence places the number before
                // liegen.
                case Phrases.Phrases_Linearity_coefficient_index_must_be__:
                    switch (eLanguageSelection)
                    {
                        case LanguageSelection.LS_ENGLISH:
                            return "Linearity coefficient index must be between 0 and " + 30.ToString();
                        case LanguageSelection.LS_GERMAN:
                            return "Die Anzahl der Linearisierungskoeffizienten muss zwischen 0 und " + 30.ToString() + " liegen";
                        default:
                            return "Linearity coefficient index must be between 0 and " + 30.ToString();
                    }

                // Built the same way as the coefficient message, with 10.ToString() giving 10.
                // Every branch returns the same English sentence.
                case Phrases.Phrases_Linearity_pressure_index_must_be__:
                    switch (eLanguageSelection)
                    {
                        case LanguageSelection.LS_ENGLISH:
                            return "Linearity pressure index must be between 0 and " + 10.ToString();
                        case LanguageSelection.LS_GERMAN:
                            return "Linearity pressure index must be between 0 and " + 10.ToString();
                        default:
                            return "Linearity pressure index must be between 0 and " + 10.ToString();
                    }

                // The German text asks for all fields to be filled, while the English names
                // reference and actual pressures, so the two differ in detail.
                case Phrases.Phrases_Please_set_all_reference_and_actual_pressures_before__:
                    switch (eLanguageSelection)
                    {
                        case LanguageSelection.LS_ENGLISH:
                            return "Please set all reference and actual pressures before performing an adjustment";
                        case LanguageSelection.LS_GERMAN:
                            return "Alle Felder müssen ausgefüllt sein bevor eine Korrektur durchgeführt werden kann.";
                        default:
                            return "Please set all reference and actual pressures before performing an adjustment";
                    }

                case Phrases.Phrases_Unable_to_adjust_with_the_existing__:
                    switch (eLanguageSelection)
                    {
                        case LanguageSelection.LS_ENGLISH:
                            return "Unable to adjust with the existing correction values. Please restore factory setting and re-perform the calibration.";
                        case LanguageSelection.LS_GERMAN:
                            return "Die Korrektur kann mit den aktuellen Werten nicht durchgeführt werden. Bitte zurücksetzen auf Werkskalibierung und wiederhole die Kalibrierung.";
                        default:
                            return "Unable to adjust with the existing correction values. Please restore factory setting and re-perform the calibration.";
                    }

                case Phrases.Phrases_Unable_to_adjust_with_the_input_data__:
                    switch (eLanguageSelection)
                    {
                        case LanguageSelection.LS_ENGLISH:
                            return "Unable to adjust with the input data. Please check the values and try again.";
                        case LanguageSelection.LS_GERMAN:
                            return "Die Korrektur kann mit den eingegeben Werten nicht durchgeführt werden. Bitte Eingabe überprüfen und erneut versuchen.";
                        default:
                            return "Unable to adjust with the input data. Please check the values and try again.";
                    }

                // Generic retry sentence that can be appended after other messages. It ends with a
                // period in both languages.
                case Phrases.Phrases_Please_try_again:
                    switch (eLanguageSelection)
                    {
                        case LanguageSelection.LS_ENGLISH:
                            return "Please try again.";
                        case LanguageSelection.LS_GERMAN:
                            return "Bitte versuchen Sie es erneut.";
                        default:
                            return "Please try again.";
                    }

                case Phrases.Phrases_Take_Reading:
                    switch (eLanguageSelection)
                    {
                        case LanguageSelection.LS_ENGLISH:
                            return "Take Reading";
                        case LanguageSelection.LS_GERMAN:
                            return "Messwert aufnehmen";
                        default:
                            return "Take Reading";
                    }

                // 5.0.ToString() yields 5 because a double with no fractional part prints without
                // decimals. The English result therefore reads <= 5% of the range (X), and the X
                // stays literal, as in Phrases_Apply__.
                case Phrases.Phrases_Minimum_point_must_be__:
                    switch (eLanguageSelection)
                    {
                        case LanguageSelection.LS_ENGLISH:
                            return "Minimum pressure must be <= " + 5.0.ToString() + "% of the range (X). Please try again.";
                        case LanguageSelection.LS_GERMAN:
                            return "Der minimalen Druckwert muss eine <= " + 5.0.ToString() + "%FS (X) sein. Bitte versuchen Sie es erneut.";
                        default:
                            return "Minimum pressure must be <= " + 5.0.ToString() + "% of the range (X). Please try again.";
                    }

                // Mirrors the minimum message: 95.0.ToString() yields 95, and the German text
                // writes %FS directly after the number while the English writes % of the range.
                case Phrases.Phrases_Maximum_point_must_be__:
                    switch (eLanguageSelection)
                    {
                        case LanguageSelection.LS_ENGLISH:
                            return "Maximum pressure must be >= " + 95.0.ToString() + "% of the range (X). Please try again.";
                        case LanguageSelection.LS_GERMAN:
                            return "Der maximalen Druckwert muss eine >= " + 95.0.ToString() + "%FS (X) sein. Bitte versuchen Sie es erneut.";
                        default:
                            return "Maximum pressure must be >= " + 95.0.ToString() + "% of the range (X). Please try again.";
                    }

                // The only key that reads dRangeSpan. GetLinearityMaxCorrection returns a value
                // that is multiplied by 100 and printed followed by % FS. If it returned 0.25, the
                // text would show 25. The double is formatted with the thread's current culture,
                // not eLanguageSelection, so any fractional digits use that culture's separator.
                case Phrases.Phrases_Linearity_reference_pressure_and_actual_pressure_not_differ__:
                    // A new cCommon is created on every lookup of this key, passed the current
                    // selection, and discarded after the return, so no cCommon state carries over
                    // between calls.
                    cCommon cMyCommon = new cCommon(eLanguageSelection);
                    switch (eLanguageSelection)
                    {
                        case LanguageSelection.LS_ENGLISH:
                            return "Reference pressure and actual pressure must not differ by more than " + (cMyCommon.GetLinearityMaxCorrection(dRangeSpan) * 100.0).ToString() + "% FS. Too big of an error to correct.";
                        case LanguageSelection.LS_GERMAN:
                            return "Der Unterschied zwischen Referenzdruck und Ist-Druck darf nicht größer als " + (cMyCommon.GetLinearityMaxCorrection(dRangeSpan) * 100.0).ToString() + "% FS sein. Der Fehler ist zu groß um korrigiert zu werden. ";
                        default:
                            return "Reference pressure and actual pressure must not differ by more than " + (cMyCommon.GetLinearityMaxCorrection(dRangeSpan) * 100.0).ToString() + "% FS. Too big of an error to correct.";
                    }

                case Phrases.Phrases_Please_set_the_reference_pressure_before_the_actual__:
                    switch (eLanguageSelection)
                    {
                        case LanguageSelection.LS_ENGLISH:
                            return "Please set the reference pressure before entering the actual pressure.";
                        case LanguageSelection.LS_GERMAN:
                            return "Bitte geben Sie zuerst den Referenzdruckwert und dann den Ist-Druck ein.";
                        default:
                            return "Please set the reference pressure before entering the actual pressure.";
                    }

                case Phrases.Phrases_Pressure:
                    switch (eLanguageSelection)
                    {
                        case LanguageSelection.LS_ENGLISH:
                            return "Pressure";
                        case LanguageSelection.LS_GERMAN:
                            return "Druck";
                        default:
                            return "Pressure";
                    }

                // Both branches are full two-sentence instructions that name psi explicitly, and
                // psi is left untranslated in German.
                case Phrases.Phrases_Must_be_in_psi__:
                    switch (eLanguageSelection)
                    {
                        case LanguageSelection.LS_ENGLISH:
                            return "The pressure unit must be set to psi to linearize this transducer type. Please switch to psi and try again.";
                        case LanguageSelection.LS_GERMAN:
                            return "Die Druckeinheit muss auf psi eingestellt sein, um diesen Wandlertyp zu linearisieren. Bitte wechseln Sie zu psi und versuchen Sie es erneut.";
                        default:
                            return "The pressure unit must be set to psi to linearize this transducer type. Please switch to psi and try again.";
                    }

                // The number-format caption and its two options, Decimal and Exponential, are
                // translated independently, so each option can be shown on its own.
                case Phrases.Phrases_Select_number_format:
                    switch (eLanguageSelection)
                    {
                        case LanguageSelection.LS_ENGLISH:
                            return "Select Number Format";
                        case LanguageSelection.LS_GERMAN:
                            return "Zahlenformat Auswählen";
                        default:
                            return "Select Number Format";
                    }

                case Phrases.Phrases_Decimal:
                    switch (eLanguageSelection)
                    {
                        case LanguageSelection.LS_ENGLISH:
                            return "Decimal";
                        case LanguageSelection.LS_GERMAN:
                            return "Dezimal";
                        default:
                            return "Decimal";
                    }

                case Phrases.Phrases_Exponential:
                    switch (eLanguageSelection)
                    {
                        case LanguageSelection.LS_ENGLISH:
                            return "Exponential";
                        case LanguageSelection.LS_GERMAN:
                            return "Exponentiell";
                        default:
                            return "Exponential";
                    }

                // Ends with a colon in both languages, like the calibration field labels, so a
                // value or input placed after it needs its own spacing.
                case Phrases.Phrases_Enter_Resistor_:
                    switch (eLanguageSelection)
                    {
                        case LanguageSelection.LS_ENGLISH:
                            return "Enter Resistor Value:";
                        case LanguageSelection.LS_GERMAN:
                            return "Widerstandswert eingeben:";
                        default:
                            return "Enter Resistor Value:";
                    }

                // The analog zero and span labels use the German adjective form Analoge, while
                // Phrases_A_Calibration_ uses Analog as a separate word.
                case Phrases.Phrases_Analog_Zero:
                    switch (eLanguageSelection)
                    {
                        case LanguageSelection.LS_ENGLISH:
                            return "Analog Zero";
                        case LanguageSelection.LS_GERMAN:
                            return "Analoge Null";
                        default:
                            return "Analog Zero";
                    }

                case Phrases.Phrases_Analog_Span:
                    switch (eLanguageSelection)
                    {
                        case LanguageSelection.LS_ENGLISH:
                            return "Analog Span";
                        case LanguageSelection.LS_GERMAN:
                            return "Analoge Spanne";
                        default:
                            return "Analog Span";
                    }

                // Reached by Phrases_Please_Select_A_Transducer__, which has no case above, and by
                // any integer cast to Phrases that matches no member. Both get an empty string
                // instead of an exception, so a missing case shows up as blank text rather than a
                // failure.
                default:
                    return "";
            }
        }

        /// <summary>
        /// Chooses the target separator and delegates the rewriting to ConvertToDecimal. With
        /// bForCalculation true, the result always uses '.'. Otherwise German gives ',' and English
        /// or any other value gives '.'. Example: with German selected, 12.5 becomes 12,5 for
        /// display, and passing 12,5 with bForCalculation true returns 12.5.
        /// </summary>
        public String ConvertRadixChar(String sInput, bool bForCalculation = false)
        {
            //Call this function to do a conversion to the local radix character. Send it what the number is. You don't need a check to see if
            //conversion is necessary as that is done in this function.

            if (bForCalculation)
                //convert to a '.' decimal point
                return ConvertToDecimal(sInput, true);
            else
            {
                // Only the German member selects the comma form. The default branch treats an
                // out-of-range selection like English and returns the '.' form.
                switch (eLanguageSelection)
                {
                    case LanguageSelection.LS_ENGLISH:
                        return ConvertToDecimal(sInput, true);
                    case LanguageSelection.LS_GERMAN:
                        return ConvertToDecimal(sInput, false);
                    default:
                        return ConvertToDecimal(sInput, true);
                }
            }
        }

        /// <summary>
        /// With bDecimal true, every ',' becomes '.'. With false, every '.' becomes ','. The result
        /// is the same as replacing that one character throughout the string, and all occurrences
        /// change, not just the first. A string without the character is returned unchanged, and a
        /// null sInput throws a NullReferenceException at the Contains call.
        /// </summary>
        private String ConvertToDecimal(String sInput, bool bDecimal)
        {
            // Accumulates the pieces with the new separator appended after each one, including the
            // last. The extra trailing character is removed before returning.
            String sConvert = "";

            if (bDecimal)
            {
                //convert to '.' decimal character
                if (sInput.Contains(","))
                {                    
                    // Split is called again on every pass and each call yields the same array, so
                    // the loop visits every piece between commas in order.
                    for (int i = 0; i < sInput.Split(',').Length; i++)
                    {
                        // Trace for 1,5: the pieces are 1 and 5, so sConvert becomes 1. and then
                        // 1.5. after the second pass.
                        sConvert += sInput.Split(',')[i] + ".";
                    }
                    // Drops the trailing '.' added after the last piece, turning 1.5. into 1.5. At
                    // least one comma was found, so Split gave two or more pieces and the string
                    // is at least two characters long. Even a lone , gives .. and then ., so the
                    // Substring length is never negative.
                    return sConvert.Substring(0,sConvert.Length-1);
                }
                else
                    return sInput;
            }
            else
            {
                //convert to ',' decimal character
                if (sInput.Contains("."))
                {                    
                    // Mirror of the comma branch. Each piece between dots is visited in order,
                    // with Split recomputed on every pass.
                    for (int i = 0; i < sInput.Split('.').Length; i++)
                    {
                        // Trace for 12.5: the pieces are 12 and 5, so sConvert builds up to 12,5,
                        // with a trailing comma.
                        sConvert += sInput.Split('.')[i] + ",";
                    }
                    // Removes the trailing ',' so 12,5, becomes 12,5. Input with several dots,
                    // such as 1.234.5, comes back as 1,234,5.
                    return sConvert.Substring(0, sConvert.Length - 1);
                }
                else
                    return sInput;
            }
        }
    }
}
