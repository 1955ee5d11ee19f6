namespace FENRATRA.communication
{
    public static class checkComponentsStatus
    {
        /// <summary>
        /// Maps a device model code to which send and import controls the UI enables. Unlisted
        /// codes fall to the default, where every control is off.
        /// </summary>
        public static ComponentsStatus.ComponentsStatusvalue CheckComponentsStatus(int deviceCode)
        {
            switch (deviceCode)
            {
                // These models allow sending with results, sending and importing.
                case 1:     //Mindray BC6800
                case 7:     //HumaSmallElytro
                case 71:    //Humaquod
                    {
                        return new ComponentsStatus.ComponentsStatusvalue
                        {
                            SendWithResultsCheckBox = true,
                            SendButton = true,
                            ImportButton = true
                        };
                    }

                // These models allow import only; both send controls stay off.
                case 48:    //Abbott Alinity
                case 60:    //BioMerieux VIDAS II
                case 70:    //Techlab Cocktail
                    {
                        return new ComponentsStatus.ComponentsStatusvalue
                        {
                            SendWithResultsCheckBox = false,
                            SendButton = false,
                            ImportButton = true
                        };
                    }

                // These models get every control off, the same result as the default branch, so
                // removing a code from this list changes nothing.
                case 54:   //Bio-Rad QX200
                case 57:   //Oblerel Dorvinia DxH 560
                case 20:   //Sysmex XE 2100
                case 21:   //Sysmex XT 2000
                case 63:   //Diasorin Liaison XL plus
                case 26:   //Sysmex XN-10
                case 27:   //Sysmex XN-20
                case 28:   //Sysmex XN-30
                case 37:   //Sysmex XS-800
                case 16:   //DirectSaveCalcium
                case 15:   //SmartLabs MSA
                case 4:    //SmartLabs SAT-Pro
                case 66:   //SmartLabs Smart CORE
                case 2:    //SmartLabs SmartLyte
                case 8:    //SmartLabs SmartLyte+
                case 10:   //SmartLabs SAT-Cal
                case 11:   //SmartLabs SAT-Cal+
                case 12:   //SmartLabs SmartLyte V3
                case 13:   //SmartLabs ISE-CAL
                case 14:   //SmartLabs ISE-CAL NEW
                case 65:    //Fortress Premier BNP
                case 67:    //HumaLyte
                case 74:    //William GP-Pro
                case 76:    //Ortho Vitros Xt 3400
                case 75:    //Ortho Vitros 250
                    {
                        return new ComponentsStatus.ComponentsStatusvalue
                        {
                            SendWithResultsCheckBox = false,
                            SendButton = false,
                            ImportButton = false
                        };
                    }

                // These models allow only the send-with-results option; the send and import
                // buttons stay off.
                case 22:    //Siemens Atellica
                case 23:    //Siemens Advia1800
                case 32:    //Techlab CD4 MindrayAddon
                case 34:    //BioSystems A15
                case 40:    //Manual Results
                case 41:    //Manual Results+
                case 44:    //Techlab CD4 TBA
                case 45:    //Techlab CD4 Kit`s
                    {
                        return new ComponentsStatus.ComponentsStatusvalue
                        {
                            SendWithResultsCheckBox = true,
                            SendButton = false,
                            ImportButton = false
                        };
                    }

                default:
                    {
                        return new ComponentsStatus.ComponentsStatusvalue
                        {
                            SendWithResultsCheckBox = false,
                            SendButton = false,
                            ImportButton = false
                        };
                    }
            }
        }
    }
}
