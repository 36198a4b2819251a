namespace GARSALIX.Applications.PDFXplorer
{
    public partial class AssemblyDesigner : MenuItemFactory
    {
        private static double[] CreateOutline(int lengthKey, int dataKey)
        {
            double[] outline = new double[QueueHelper.SearchFile(lengthKey)];
            QueueHelper.BuildFile(outline, dataKey);
            return outline;
        }

        private static double[] CreateOutline(int lengthKey, int firstIndexKey, int firstValueKey, int secondIndexKey, int secondValueKey)
        {
            double[] outline = new double[QueueHelper.SearchFile(lengthKey)];
            outline[QueueHelper.SearchFile(firstIndexKey)] = QueueHelper.ToggleAssistant(firstValueKey);
            outline[QueueHelper.SearchFile(secondIndexKey)] = QueueHelper.ToggleAssistant(secondValueKey);
            return outline;
        }

        public static AssemblyDesigner ClearAction
        {
            get
            {
                DockingPaneResolver resolver = new DockingPaneResolver(QueueHelper.SearchFile(1352908) != 0)
                {
                    LoadOutline = CreateOutline(1352912, 1352916)
                };
                return new AssemblyDesigner(new IconSettings
                {
                    ChangeResource = LineManager.ExtractControl(385086),
                    DisableAddin = resolver,
                });
            }
        }
        public static AssemblyDesigner LoadPath
        {
            get
            {
                DockingPaneResolver resolver = new DockingPaneResolver(QueueHelper.SearchFile(1352949) != 0)
                {
                    LoadOutline = CreateOutline(1352953, 1352957)
                };
                return new AssemblyDesigner(new IconSettings
                {
                    ChangeResource = LineManager.ExtractControl(385115),
                    DisableAddin = resolver,
                });
            }
        }
        public static AssemblyDesigner DetachDrive
        {
            get
            {
                DockingPaneResolver resolver = new DockingPaneResolver(QueueHelper.SearchFile(1352990) != 0)
                {
                    LoadOutline = CreateOutline(1352994, 1352998)
                };
                return new AssemblyDesigner(new IconSettings
                {
                    ChangeResource = LineManager.ExtractControl(385144),
                    DisableAddin = resolver,
                });
            }
        }
        public static AssemblyDesigner PrintLine
        {
            get
            {
                DockingPaneResolver resolver = new DockingPaneResolver(QueueHelper.SearchFile(1353031) != 0)
                {
                    LoadOutline = CreateOutline(1353035, 1353039, 1353043, 1353051, 1353055)
                };
                return new AssemblyDesigner(new IconSettings
                {
                    ChangeResource = LineManager.ExtractControl(385173),
                    DisableAddin = resolver,
                });
            }
        }
        public static AssemblyDesigner DisconnectTemplate
        {
            get
            {
                DockingPaneResolver resolver = new DockingPaneResolver(QueueHelper.SearchFile(1353063) != 0)
                {
                    LoadOutline = CreateOutline(1353067, 1353071, 1353075, 1353083, 1353087)
                };
                return new AssemblyDesigner(new IconSettings
                {
                    ChangeResource = LineManager.ExtractControl(385202),
                    DisableAddin = resolver,
                });
            }
        }
        public static AssemblyDesigner OrderFile
        {
            get
            {
                DockingPaneResolver resolver = new DockingPaneResolver(QueueHelper.SearchFile(1353095) != 0)
                {
                    LoadOutline = CreateOutline(1353099, 1353103, 1353107, 1353115, 1353119)
                };
                return new AssemblyDesigner(new IconSettings
                {
                    ChangeResource = LineManager.ExtractControl(385231),
                    DisableAddin = resolver,
                });
            }
        }
        public static AssemblyDesigner UncheckDeployment
        {
            get
            {
                DockingPaneResolver resolver = new DockingPaneResolver(QueueHelper.SearchFile(1353127) != 0)
                {
                    LoadOutline = CreateOutline(1353131, 1353135)
                };
                return new AssemblyDesigner(new IconSettings
                {
                    ChangeResource = LineManager.ExtractControl(385260),
                    DisableAddin = resolver,
                });
            }
        }
        public static AssemblyDesigner ClearAspect
        {
            get
            {
                DockingPaneResolver resolver = new DockingPaneResolver(QueueHelper.SearchFile(1353168) != 0)
                {
                    LoadOutline = CreateOutline(1353172, 1353176)
                };
                return new AssemblyDesigner(new IconSettings
                {
                    ChangeResource = LineManager.ExtractControl(385289),
                    DisableAddin = resolver,
                });
            }
        }
        public static AssemblyDesigner ChangeForm
        {
            get
            {
                DockingPaneResolver resolver = new DockingPaneResolver(QueueHelper.SearchFile(1353209) != 0)
                {
                    LoadOutline = CreateOutline(1353213, 1353217)
                };
                return new AssemblyDesigner(new IconSettings
                {
                    ChangeResource = LineManager.ExtractControl(385318),
                    DisableAddin = resolver,
                });
            }
        }
        public static AssemblyDesigner ReplaceOptions
        {
            get
            {
                DockingPaneResolver resolver = new DockingPaneResolver(QueueHelper.SearchFile(1353250) != 0)
                {
                    LoadOutline = CreateOutline(1353254, 1353258)
                };
                return new AssemblyDesigner(new IconSettings
                {
                    ChangeResource = LineManager.ExtractControl(385347),
                    DisableAddin = resolver,
                });
            }
        }
        public static AssemblyDesigner SortXmlFile
        {
            get
            {
                DockingPaneResolver resolver = new DockingPaneResolver(QueueHelper.SearchFile(1353291) != 0)
                {
                    LoadOutline = CreateOutline(1353295, 1353299, 1353303, 1353311, 1353315)
                };
                return new AssemblyDesigner(new IconSettings
                {
                    ChangeResource = LineManager.ExtractControl(385376),
                    DisableAddin = resolver,
                });
            }
        }
        public static AssemblyDesigner RemoveNetwork
        {
            get
            {
                DockingPaneResolver resolver = new DockingPaneResolver(QueueHelper.SearchFile(1353323) != 0)
                {
                    LoadOutline = CreateOutline(1353327, 1353331, 1353335, 1353343, 1353347)
                };
                return new AssemblyDesigner(new IconSettings
                {
                    ChangeResource = LineManager.ExtractControl(385403),
                    DisableAddin = resolver,
                });
            }
        }
        public static AssemblyDesigner DisposeStream
        {
            get
            {
                DockingPaneResolver resolver = new DockingPaneResolver(QueueHelper.SearchFile(1353355) != 0)
                {
                    LoadOutline = CreateOutline(1353359, 1353363, 1353367, 1353375, 1353379)
                };
                return new AssemblyDesigner(new IconSettings
                {
                    ChangeResource = LineManager.ExtractControl(385430),
                    DisableAddin = resolver,
                });
            }
        }
        public static AssemblyDesigner RegisterNode
        {
            get
            {
                DockingPaneResolver resolver = new DockingPaneResolver(QueueHelper.SearchFile(1353387) != 0)
                {
                    LoadOutline = CreateOutline(1353391, 1353395)
                };
                return new AssemblyDesigner(new IconSettings
                {
                    ChangeResource = LineManager.ExtractControl(385457),
                    DisableAddin = resolver,
                });
            }
        }
        public static AssemblyDesigner ResolveBitmap
        {
            get
            {
                DockingPaneResolver resolver = new DockingPaneResolver(QueueHelper.SearchFile(1353428) != 0)
                {
                    LoadOutline = CreateOutline(1353432, 1353436)
                };
                return new AssemblyDesigner(new IconSettings
                {
                    ChangeResource = LineManager.ExtractControl(385484),
                    DisableAddin = resolver,
                });
            }
        }
        public static AssemblyDesigner DisconnectPath
        {
            get
            {
                DockingPaneResolver resolver = new DockingPaneResolver(QueueHelper.SearchFile(1353469) != 0)
                {
                    LoadOutline = CreateOutline(1353473, 1353477)
                };
                return new AssemblyDesigner(new IconSettings
                {
                    ChangeResource = LineManager.ExtractControl(385511),
                    DisableAddin = resolver,
                });
            }
        }
        public static AssemblyDesigner ViewPackage
        {
            get
            {
                DockingPaneResolver resolver = new DockingPaneResolver(QueueHelper.SearchFile(1353510) != 0)
                {
                    LoadOutline = CreateOutline(1353514, 1353518, 1353522, 1353530, 1353534)
                };
                return new AssemblyDesigner(new IconSettings
                {
                    ChangeResource = LineManager.ExtractControl(385538),
                    DisableAddin = resolver,
                });
            }
        }
        public static AssemblyDesigner ResolvePciture
        {
            get
            {
                DockingPaneResolver resolver = new DockingPaneResolver(QueueHelper.SearchFile(1353542) != 0)
                {
                    LoadOutline = CreateOutline(1353546, 1353550, 1353554, 1353562, 1353566)
                };
                return new AssemblyDesigner(new IconSettings
                {
                    ChangeResource = LineManager.ExtractControl(385565),
                    DisableAddin = resolver,
                });
            }
        }
        public static AssemblyDesigner ShowContext
        {
            get
            {
                DockingPaneResolver resolver = new DockingPaneResolver(QueueHelper.SearchFile(1353574) != 0)
                {
                    LoadOutline = CreateOutline(1353578, 1353582, 1353586, 1353594, 1353598)
                };
                return new AssemblyDesigner(new IconSettings
                {
                    ChangeResource = LineManager.ExtractControl(385592),
                    DisableAddin = resolver,
                });
            }
        }
        public static AssemblyDesigner TestProcess
        {
            get
            {
                DockingPaneResolver resolver = new DockingPaneResolver(QueueHelper.SearchFile(1353606) != 0)
                {
                    LoadOutline = CreateOutline(1353610, 1353614)
                };
                return new AssemblyDesigner(new IconSettings
                {
                    ChangeResource = LineManager.ExtractControl(385619),
                    DisableAddin = resolver,
                });
            }
        }
        public static AssemblyDesigner InsertComponent
        {
            get
            {
                DockingPaneResolver resolver = new DockingPaneResolver(QueueHelper.SearchFile(1353647) != 0)
                {
                    LoadOutline = CreateOutline(1353651, 1353655)
                };
                return new AssemblyDesigner(new IconSettings
                {
                    ChangeResource = LineManager.ExtractControl(385646),
                    DisableAddin = resolver,
                });
            }
        }
        public static AssemblyDesigner BuildProcess
        {
            get
            {
                DockingPaneResolver resolver = new DockingPaneResolver(QueueHelper.SearchFile(1353688) != 0)
                {
                    LoadOutline = CreateOutline(1353692, 1353696)
                };
                return new AssemblyDesigner(new IconSettings
                {
                    ChangeResource = LineManager.ExtractControl(385673),
                    DisableAddin = resolver,
                });
            }
        }
        public static AssemblyDesigner TestDirectory
        {
            get
            {
                DockingPaneResolver resolver = new DockingPaneResolver(QueueHelper.SearchFile(1353729) != 0)
                {
                    LoadOutline = CreateOutline(1353733, 1353737)
                };
                return new AssemblyDesigner(new IconSettings
                {
                    ChangeResource = LineManager.ExtractControl(385700),
                    DisableAddin = resolver,
                });
            }
        }
        public static AssemblyDesigner BuildDrive
        {
            get
            {
                DockingPaneResolver resolver = new DockingPaneResolver(QueueHelper.SearchFile(1353770) != 0)
                {
                    LoadOutline = CreateOutline(1353774, 1353778, 1353782, 1353790, 1353794)
                };
                return new AssemblyDesigner(new IconSettings
                {
                    ChangeResource = LineManager.ExtractControl(385727),
                    DisableAddin = resolver,
                });
            }
        }
        public static AssemblyDesigner ConnectPlugin
        {
            get
            {
                DockingPaneResolver resolver = new DockingPaneResolver(QueueHelper.SearchFile(1353802) != 0)
                {
                    LoadOutline = CreateOutline(1353806, 1353810, 1353814, 1353822, 1353826)
                };
                return new AssemblyDesigner(new IconSettings
                {
                    ChangeResource = LineManager.ExtractControl(385756),
                    DisableAddin = resolver,
                });
            }
        }
        public static AssemblyDesigner EditAction
        {
            get
            {
                DockingPaneResolver resolver = new DockingPaneResolver(QueueHelper.SearchFile(1353834) != 0)
                {
                    LoadOutline = CreateOutline(1353838, 1353842, 1353846, 1353854, 1353858)
                };
                return new AssemblyDesigner(new IconSettings
                {
                    ChangeResource = LineManager.ExtractControl(385785),
                    DisableAddin = resolver,
                });
            }
        }
        public static AssemblyDesigner DeleteBuilder
        {
            get
            {
                DockingPaneResolver resolver = new DockingPaneResolver(QueueHelper.SearchFile(1353866) != 0)
                {
                    LoadOutline = CreateOutline(1353870, 1353874, 1353878, 1353886, 1353890)
                };
                return new AssemblyDesigner(new IconSettings
                {
                    ChangeResource = LineManager.ExtractControl(385814),
                    DisableAddin = resolver,
                });
            }
        }

        public static AssemblyDesigner TestTreeNode
        {
            get
            {
                DockingPaneResolver resolver = new DockingPaneResolver(QueueHelper.SearchFile(1353898) != 0)
                {
                    LoadOutline = CreateOutline(1353902, 1353906)
                };
                return new AssemblyDesigner(new IconSettings
                {
                    ChangeResource = LineManager.ExtractControl(385843),
                    DisableAddin = resolver,
                });
            }
        }
        public static AssemblyDesigner SortDeployment
        {
            get
            {
                DockingPaneResolver resolver = new DockingPaneResolver(QueueHelper.SearchFile(1353939) != 0)
                {
                    LoadOutline = CreateOutline(1353943, 1353947)
                };
                return new AssemblyDesigner(new IconSettings
                {
                    ChangeResource = LineManager.ExtractControl(385872),
                    DisableAddin = resolver,
                });
            }
        }
        public static AssemblyDesigner CopyServer
        {
            get
            {
                DockingPaneResolver resolver = new DockingPaneResolver(QueueHelper.SearchFile(1353980) != 0)
                {
                    LoadOutline = CreateOutline(1353984, 1353988)
                };
                return new AssemblyDesigner(new IconSettings
                {
                    ChangeResource = LineManager.ExtractControl(385901),
                    DisableAddin = resolver,
                });
            }
        }
        public static AssemblyDesigner CopyForm
        {
            get
            {
                DockingPaneResolver resolver = new DockingPaneResolver(QueueHelper.SearchFile(1354021) != 0)
                {
                    LoadOutline = CreateOutline(1354025, 1354029, 1354033, 1354041, 1354045)
                };
                return new AssemblyDesigner(new IconSettings
                {
                    ChangeResource = LineManager.ExtractControl(385930),
                    DisableAddin = resolver,
                });
            }
        }
        public static AssemblyDesigner UncheckProcess
        {
            get
            {
                DockingPaneResolver resolver = new DockingPaneResolver(QueueHelper.SearchFile(1354053) != 0)
                {
                    LoadOutline = CreateOutline(1354057, 1354061, 1354065, 1354073, 1354077)
                };
                return new AssemblyDesigner(new IconSettings
                {
                    ChangeResource = LineManager.ExtractControl(385957),
                    DisableAddin = resolver,
                });
            }
        }

        public static AssemblyDesigner CleanFunction
        {
            get
            {
                DockingPaneResolver resolver = new DockingPaneResolver(QueueHelper.SearchFile(1354085) != 0)
                {
                    LoadOutline = CreateOutline(1354089, 1354093, 1354097, 1354105, 1354109)
                };
                return new AssemblyDesigner(new IconSettings
                {
                    ChangeResource = LineManager.ExtractControl(385984),
                    DisableAddin = resolver,
                });
            }
        }

        public static AssemblyDesigner ReplacePane
        {
            get
            {
                DockingPaneResolver resolver = new DockingPaneResolver(QueueHelper.SearchFile(1354117) != 0)
                {
                    LoadOutline = CreateOutline(1354121, 1354125)
                };
                return new AssemblyDesigner(new IconSettings
                {
                    ChangeResource = LineManager.ExtractControl(386011),
                    DisableAddin = resolver,
                });
            }
        }

        public static AssemblyDesigner ConnectDevice
        {
            get
            {
                DockingPaneResolver resolver = new DockingPaneResolver(QueueHelper.SearchFile(1354158) != 0)
                {
                    LoadOutline = CreateOutline(1354162, 1354166)
                };
                return new AssemblyDesigner(new IconSettings
                {
                    ChangeResource = LineManager.ExtractControl(386038),
                    DisableAddin = resolver,
                });
            }
        }

        public static AssemblyDesigner DisconnectSelection
        {
            get
            {
                DockingPaneResolver resolver = new DockingPaneResolver(QueueHelper.SearchFile(1354199) != 0)
                {
                    LoadOutline = CreateOutline(1354203, 1354207)
                };
                return new AssemblyDesigner(new IconSettings
                {
                    ChangeResource = LineManager.ExtractControl(386065),
                    DisableAddin = resolver,
                });
            }
        }

        public static AssemblyDesigner AttachClient
        {
            get
            {
                DockingPaneResolver resolver = new DockingPaneResolver(QueueHelper.SearchFile(1354240) != 0)
                {
                    LoadOutline = CreateOutline(1354244, 1354248)
                };
                return new AssemblyDesigner(new IconSettings
                {
                    ChangeResource = LineManager.ExtractControl(386092),
                    DisableAddin = resolver,
                });
            }
        }

        public static AssemblyDesigner JoinReference
        {
            get
            {
                DockingPaneResolver resolver = new DockingPaneResolver(QueueHelper.SearchFile(1354281) != 0)
                {
                    LoadOutline = CreateOutline(1354285, 1354289, 1354293, 1354301, 1354305)
                };
                return new AssemblyDesigner(new IconSettings
                {
                    ChangeResource = LineManager.ExtractControl(386119),
                    DisableAddin = resolver,
                });
            }
        }

        public static AssemblyDesigner UnregisterStore
        {
            get
            {
                DockingPaneResolver resolver = new DockingPaneResolver(QueueHelper.SearchFile(1354313) != 0)
                {
                    LoadOutline = CreateOutline(1354317, 1354321, 1354325, 1354333, 1354337)
                };
                return new AssemblyDesigner(new IconSettings
                {
                    ChangeResource = LineManager.ExtractControl(386146),
                    DisableAddin = resolver,
                });
            }
        }

        public static AssemblyDesigner AllocateReference
        {
            get
            {
                DockingPaneResolver resolver = new DockingPaneResolver(QueueHelper.SearchFile(1354345) != 0)
                {
                    LoadOutline = CreateOutline(1354349, 1354353, 1354357, 1354365, 1354369)
                };
                return new AssemblyDesigner(new IconSettings
                {
                    ChangeResource = LineManager.ExtractControl(386173),
                    DisableAddin = resolver,
                });
            }
        }

        public static AssemblyDesigner DeleteStream
        {
            get
            {
                DockingPaneResolver resolver = new DockingPaneResolver(QueueHelper.SearchFile(1354377) != 0)
                {
                    LoadOutline = CreateOutline(1354381, 1354385, 1354389, 1354397, 1354401)
                };
                return new AssemblyDesigner(new IconSettings
                {
                    ChangeResource = LineManager.ExtractControl(386200),
                    DisableAddin = resolver,
                });
            }
        }

        public static AssemblyDesigner CopyView
        {
            get
            {
                DockingPaneResolver resolver = new DockingPaneResolver(QueueHelper.SearchFile(1354409) != 0)
                {
                    LoadOutline = CreateOutline(1354413, 1354417, 1354421, 1354429, 1354433)
                };
                return new AssemblyDesigner(new IconSettings
                {
                    ChangeResource = LineManager.ExtractControl(386227),
                    DisableAddin = resolver,
                });
            }
        }

        public static AssemblyDesigner ShowReference
        {
            get
            {
                DockingPaneResolver resolver = new DockingPaneResolver(QueueHelper.SearchFile(1354441) != 0)
                {
                    LoadOutline = CreateOutline(1354445, 1354449)
                };
                return new AssemblyDesigner(new IconSettings
                {
                    ChangeResource = LineManager.ExtractControl(386254),
                    DisableAddin = resolver,
                });
            }
        }

        public static AssemblyDesigner TestAddin
        {
            get
            {
                DockingPaneResolver resolver = new DockingPaneResolver(QueueHelper.SearchFile(1354482) != 0)
                {
                    LoadOutline = CreateOutline(1354486, 1354490)
                };
                return new AssemblyDesigner(new IconSettings
                {
                    ChangeResource = LineManager.ExtractControl(386281),
                    DisableAddin = resolver,
                });
            }
        }

        public static AssemblyDesigner SelectDrive
        {
            get
            {
                DockingPaneResolver resolver = new DockingPaneResolver(QueueHelper.SearchFile(1354523) != 0)
                {
                    LoadOutline = CreateOutline(1354527, 1354531, 1354535, 1354543, 1354547)
                };
                return new AssemblyDesigner(new IconSettings
                {
                    ChangeResource = LineManager.ExtractControl(386308),
                    DisableAddin = resolver,
                });
            }
        }

        public static AssemblyDesigner ToggleProcess
        {
            get
            {
                DockingPaneResolver resolver = new DockingPaneResolver(QueueHelper.SearchFile(1354555) != 0)
                {
                    LoadOutline = CreateOutline(1354559, 1354563, 1354567, 1354575, 1354579)
                };
                return new AssemblyDesigner(new IconSettings
                {
                    ChangeResource = LineManager.ExtractControl(386335),
                    DisableAddin = resolver,
                });
            }
        }

        public static AssemblyDesigner PublishConfig
        {
            get
            {
                DockingPaneResolver resolver = new DockingPaneResolver(QueueHelper.SearchFile(1354587) != 0)
                {
                    LoadOutline = CreateOutline(1354591, 1354595, 1354599, 1354607, 1354611)
                };
                return new AssemblyDesigner(new IconSettings
                {
                    ChangeResource = LineManager.ExtractControl(386362),
                    DisableAddin = resolver,
                });
            }
        }

        public static AssemblyDesigner DisconnectContext
        {
            get
            {
                DockingPaneResolver resolver = new DockingPaneResolver(QueueHelper.SearchFile(1354619) != 0)
                {
                    LoadOutline = CreateOutline(1354623, 1354627, 1354631, 1354639, 1354643)
                };
                return new AssemblyDesigner(new IconSettings
                {
                    ChangeResource = LineManager.ExtractControl(386389),
                    DisableAddin = resolver,
                });
            }
        }

        public static AssemblyDesigner ProcessPane
        {
            get
            {
                DockingPaneResolver resolver = new DockingPaneResolver(QueueHelper.SearchFile(1354651) != 0)
                {
                    LoadOutline = CreateOutline(1354655, 1354659)
                };
                return new AssemblyDesigner(new IconSettings
                {
                    ChangeResource = LineManager.ExtractControl(386416),
                    DisableAddin = resolver,
                });
            }
        }

        public static AssemblyDesigner RegisterSymbol
        {
            get
            {
                DockingPaneResolver resolver = new DockingPaneResolver(QueueHelper.SearchFile(1354692) != 0)
                {
                    LoadOutline = CreateOutline(1354696, 1354700)
                };
                return new AssemblyDesigner(new IconSettings
                {
                    ChangeResource = LineManager.ExtractControl(386443),
                    DisableAddin = resolver,
                });
            }
        }

        public static AssemblyDesigner PrintRegistry
        {
            get
            {
                DockingPaneResolver resolver = new DockingPaneResolver(QueueHelper.SearchFile(1354733) != 0)
                {
                    LoadOutline = CreateOutline(1354737, 1354741)
                };
                return new AssemblyDesigner(new IconSettings
                {
                    ChangeResource = LineManager.ExtractControl(386470),
                    DisableAddin = resolver,
                });
            }
        }

    }
}
