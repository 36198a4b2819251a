namespace GARSALIX.Applications.PDFXplorer;

public partial class MemoryEditor : AssistantScope
{
    public static MemoryEditor Change
    {
        get
        {
            ExponentialFunction subtree = new(FileStream.ProcessOutline(1327825) != 0);
            ExponentialFunction target = subtree;
            double[] array = new double[FileStream.ProcessOutline(1327829)];
            FileStream.GenerateLine(array, 1327833);
            target.AddPage = array;
            MenuDictionary expression = new()
            {
                SelectStore = DeploymentProvider.FindCondition(372078),
                DisableDisk = subtree
            };
            return new MemoryEditor(expression);
        }
    }

    public static MemoryEditor PrintStub
    {
        get
        {
            ExponentialFunction subtree = new(FileStream.ProcessOutline(1327866) != 0);
            ExponentialFunction target = subtree;
            double[] array = new double[FileStream.ProcessOutline(1327870)];
            FileStream.GenerateLine(array, 1327874);
            target.AddPage = array;
            MenuDictionary expression = new()
            {
                SelectStore = DeploymentProvider.FindCondition(372105),
                DisableDisk = subtree
            };
            return new MemoryEditor(expression);
        }
    }

    public static MemoryEditor ExitTemplate
    {
        get
        {
            ExponentialFunction subtree = new(FileStream.ProcessOutline(1327907) != 0);
            ExponentialFunction target = subtree;
            double[] array = new double[FileStream.ProcessOutline(1327911)];
            array[FileStream.ProcessOutline(1327915)] = FileStream.AllocateMenu(1327919);
            array[FileStream.ProcessOutline(1327927)] = FileStream.AllocateMenu(1327931);
            target.AddPage = array;
            MenuDictionary expression = new()
            {
                SelectStore = DeploymentProvider.FindCondition(372132),
                DisableDisk = subtree
            };
            return new MemoryEditor(expression);
        }
    }

    public static MemoryEditor ProcessToolbar
    {
        get
        {
            ExponentialFunction subtree = new(FileStream.ProcessOutline(1327939) != 0);
            ExponentialFunction target = subtree;
            double[] array = new double[FileStream.ProcessOutline(1327943)];
            array[FileStream.ProcessOutline(1327947)] = FileStream.AllocateMenu(1327951);
            array[FileStream.ProcessOutline(1327959)] = FileStream.AllocateMenu(1327963);
            target.AddPage = array;
            MenuDictionary expression = new()
            {
                SelectStore = DeploymentProvider.FindCondition(372159),
                DisableDisk = subtree
            };
            return new MemoryEditor(expression);
        }
    }

    public static MemoryEditor OrderImage
    {
        get
        {
            ExponentialFunction subtree = new(FileStream.ProcessOutline(1327971) != 0);
            ExponentialFunction target = subtree;
            double[] array = new double[FileStream.ProcessOutline(1327975)];
            array[FileStream.ProcessOutline(1327979)] = FileStream.AllocateMenu(1327983);
            array[FileStream.ProcessOutline(1327991)] = FileStream.AllocateMenu(1327995);
            target.AddPage = array;
            MenuDictionary expression = new()
            {
                SelectStore = DeploymentProvider.FindCondition(372186),
                DisableDisk = subtree
            };
            return new MemoryEditor(expression);
        }
    }

    public static MemoryEditor HidePane
    {
        get
        {
            ExponentialFunction subtree = new(FileStream.ProcessOutline(1328003) != 0);
            ExponentialFunction target = subtree;
            double[] array = new double[FileStream.ProcessOutline(1328007)];
            array[FileStream.ProcessOutline(1328011)] = FileStream.AllocateMenu(1328015);
            array[FileStream.ProcessOutline(1328023)] = FileStream.AllocateMenu(1328027);
            target.AddPage = array;
            MenuDictionary expression = new()
            {
                SelectStore = DeploymentProvider.FindCondition(372213),
                DisableDisk = subtree
            };
            return new MemoryEditor(expression);
        }
    }

    public static MemoryEditor AllocateNetwork
    {
        get
        {
            ExponentialFunction subtree = new(FileStream.ProcessOutline(1328035) != 0);
            ExponentialFunction target = subtree;
            double[] array = new double[FileStream.ProcessOutline(1328039)];
            FileStream.GenerateLine(array, 1328043);
            target.AddPage = array;
            MenuDictionary expression = new()
            {
                SelectStore = DeploymentProvider.FindCondition(372240),
                DisableDisk = subtree
            };
            return new MemoryEditor(expression);
        }
    }

    public static MemoryEditor ResolvePage
    {
        get
        {
            ExponentialFunction subtree = new(FileStream.ProcessOutline(1328076) != 0);
            ExponentialFunction target = subtree;
            double[] array = new double[FileStream.ProcessOutline(1328080)];
            FileStream.GenerateLine(array, 1328084);
            target.AddPage = array;
            MenuDictionary expression = new()
            {
                SelectStore = DeploymentProvider.FindCondition(372267),
                DisableDisk = subtree
            };
            return new MemoryEditor(expression);
        }
    }

    public static MemoryEditor NavigateConfig
    {
        get
        {
            ExponentialFunction subtree = new(FileStream.ProcessOutline(1328117) != 0);
            ExponentialFunction target = subtree;
            double[] array = new double[FileStream.ProcessOutline(1328121)];
            FileStream.GenerateLine(array, 1328125);
            target.AddPage = array;
            MenuDictionary expression = new()
            {
                SelectStore = DeploymentProvider.FindCondition(372294),
                DisableDisk = subtree
            };
            return new MemoryEditor(expression);
        }
    }

    public static MemoryEditor CloseStore
    {
        get
        {
            ExponentialFunction subtree = new(FileStream.ProcessOutline(1328158) != 0);
            ExponentialFunction target = subtree;
            double[] array = new double[FileStream.ProcessOutline(1328162)];
            array[FileStream.ProcessOutline(1328166)] = FileStream.AllocateMenu(1328170);
            array[FileStream.ProcessOutline(1328178)] = FileStream.AllocateMenu(1328182);
            target.AddPage = array;
            MenuDictionary expression = new()
            {
                SelectStore = DeploymentProvider.FindCondition(372321),
                DisableDisk = subtree
            };
            return new MemoryEditor(expression);
        }
    }

    public static MemoryEditor SplitMenuItem
    {
        get
        {
            ExponentialFunction subtree = new(FileStream.ProcessOutline(1328190) != 0);
            ExponentialFunction target = subtree;
            double[] array = new double[FileStream.ProcessOutline(1328194)];
            array[FileStream.ProcessOutline(1328198)] = FileStream.AllocateMenu(1328202);
            array[FileStream.ProcessOutline(1328210)] = FileStream.AllocateMenu(1328214);
            target.AddPage = array;
            MenuDictionary expression = new()
            {
                SelectStore = DeploymentProvider.FindCondition(372350),
                DisableDisk = subtree
            };
            return new MemoryEditor(expression);
        }
    }

    public static MemoryEditor DisableTextFile
    {
        get
        {
            ExponentialFunction subtree = new(FileStream.ProcessOutline(1328222) != 0);
            ExponentialFunction target = subtree;
            double[] array = new double[FileStream.ProcessOutline(1328226)];
            array[FileStream.ProcessOutline(1328230)] = FileStream.AllocateMenu(1328234);
            array[FileStream.ProcessOutline(1328242)] = FileStream.AllocateMenu(1328246);
            target.AddPage = array;
            MenuDictionary expression = new()
            {
                SelectStore = DeploymentProvider.FindCondition(372379),
                DisableDisk = subtree
            };
            return new MemoryEditor(expression);
        }
    }

    public static MemoryEditor SelectIcon
    {
        get
        {
            ExponentialFunction subtree = new(FileStream.ProcessOutline(1328254) != 0);
            ExponentialFunction target = subtree;
            double[] array = new double[FileStream.ProcessOutline(1328258)];
            array[FileStream.ProcessOutline(1328262)] = FileStream.AllocateMenu(1328266);
            array[FileStream.ProcessOutline(1328274)] = FileStream.AllocateMenu(1328278);
            target.AddPage = array;
            MenuDictionary expression = new()
            {
                SelectStore = DeploymentProvider.FindCondition(372408),
                DisableDisk = subtree
            };
            return new MemoryEditor(expression);
        }
    }

    public static MemoryEditor Deploy
    {
        get
        {
            ExponentialFunction subtree = new(FileStream.ProcessOutline(1328286) != 0);
            ExponentialFunction target = subtree;
            double[] array = new double[FileStream.ProcessOutline(1328290)];
            FileStream.GenerateLine(array, 1328294);
            target.AddPage = array;
            MenuDictionary expression = new()
            {
                SelectStore = DeploymentProvider.FindCondition(372437),
                DisableDisk = subtree
            };
            return new MemoryEditor(expression);
        }
    }

    public static MemoryEditor ProcessTemplate
    {
        get
        {
            ExponentialFunction subtree = new(FileStream.ProcessOutline(1328327) != 0);
            ExponentialFunction target = subtree;
            double[] array = new double[FileStream.ProcessOutline(1328331)];
            FileStream.GenerateLine(array, 1328335);
            target.AddPage = array;
            MenuDictionary expression = new()
            {
                SelectStore = DeploymentProvider.FindCondition(372466),
                DisableDisk = subtree
            };
            return new MemoryEditor(expression);
        }
    }

    public static MemoryEditor ChangeCondition
    {
        get
        {
            ExponentialFunction subtree = new(FileStream.ProcessOutline(1328368) != 0);
            ExponentialFunction target = subtree;
            double[] array = new double[FileStream.ProcessOutline(1328372)];
            FileStream.GenerateLine(array, 1328376);
            target.AddPage = array;
            MenuDictionary expression = new()
            {
                SelectStore = DeploymentProvider.FindCondition(372495),
                DisableDisk = subtree
            };
            return new MemoryEditor(expression);
        }
    }

    public static MemoryEditor ConnectAddin
    {
        get
        {
            ExponentialFunction subtree = new(FileStream.ProcessOutline(1328409) != 0);
            ExponentialFunction target = subtree;
            double[] array = new double[FileStream.ProcessOutline(1328413)];
            array[FileStream.ProcessOutline(1328417)] = FileStream.AllocateMenu(1328421);
            array[FileStream.ProcessOutline(1328429)] = FileStream.AllocateMenu(1328433);
            target.AddPage = array;
            MenuDictionary expression = new()
            {
                SelectStore = DeploymentProvider.FindCondition(372524),
                DisableDisk = subtree
            };
            return new MemoryEditor(expression);
        }
    }

    public static MemoryEditor AttachPane
    {
        get
        {
            ExponentialFunction subtree = new(FileStream.ProcessOutline(1328441) != 0);
            ExponentialFunction target = subtree;
            double[] array = new double[FileStream.ProcessOutline(1328445)];
            array[FileStream.ProcessOutline(1328449)] = FileStream.AllocateMenu(1328453);
            array[FileStream.ProcessOutline(1328461)] = FileStream.AllocateMenu(1328465);
            target.AddPage = array;
            MenuDictionary expression = new()
            {
                SelectStore = DeploymentProvider.FindCondition(372551),
                DisableDisk = subtree
            };
            return new MemoryEditor(expression);
        }
    }

    public static MemoryEditor BuildEditor
    {
        get
        {
            ExponentialFunction subtree = new(FileStream.ProcessOutline(1328473) != 0);
            ExponentialFunction target = subtree;
            double[] array = new double[FileStream.ProcessOutline(1328477)];
            array[FileStream.ProcessOutline(1328481)] = FileStream.AllocateMenu(1328485);
            array[FileStream.ProcessOutline(1328493)] = FileStream.AllocateMenu(1328497);
            target.AddPage = array;
            MenuDictionary expression = new()
            {
                SelectStore = DeploymentProvider.FindCondition(372578),
                DisableDisk = subtree
            };
            return new MemoryEditor(expression);
        }
    }

    public static MemoryEditor AttachNode
    {
        get
        {
            ExponentialFunction subtree = new(FileStream.ProcessOutline(1328505) != 0);
            ExponentialFunction target = subtree;
            double[] array = new double[FileStream.ProcessOutline(1328509)];
            array[FileStream.ProcessOutline(1328513)] = FileStream.AllocateMenu(1328517);
            array[FileStream.ProcessOutline(1328525)] = FileStream.AllocateMenu(1328529);
            target.AddPage = array;
            MenuDictionary expression = new()
            {
                SelectStore = DeploymentProvider.FindCondition(372605),
                DisableDisk = subtree
            };
            return new MemoryEditor(expression);
        }
    }

    public static MemoryEditor DisposeStub
    {
        get
        {
            ExponentialFunction subtree = new(FileStream.ProcessOutline(1328537) != 0);
            ExponentialFunction target = subtree;
            double[] array = new double[FileStream.ProcessOutline(1328541)];
            FileStream.GenerateLine(array, 1328545);
            target.AddPage = array;
            MenuDictionary expression = new()
            {
                SelectStore = DeploymentProvider.FindCondition(372632),
                DisableDisk = subtree
            };
            return new MemoryEditor(expression);
        }
    }

    public static MemoryEditor FreeDockingPane
    {
        get
        {
            ExponentialFunction subtree = new(FileStream.ProcessOutline(1328578) != 0);
            ExponentialFunction target = subtree;
            double[] array = new double[FileStream.ProcessOutline(1328582)];
            FileStream.GenerateLine(array, 1328586);
            target.AddPage = array;
            MenuDictionary expression = new()
            {
                SelectStore = DeploymentProvider.FindCondition(372659),
                DisableDisk = subtree
            };
            return new MemoryEditor(expression);
        }
    }

    public static MemoryEditor ReduceDisk
    {
        get
        {
            ExponentialFunction subtree = new(FileStream.ProcessOutline(1328619) != 0);
            ExponentialFunction target = subtree;
            double[] array = new double[FileStream.ProcessOutline(1328623)];
            FileStream.GenerateLine(array, 1328627);
            target.AddPage = array;
            MenuDictionary expression = new()
            {
                SelectStore = DeploymentProvider.FindCondition(372686),
                DisableDisk = subtree
            };
            return new MemoryEditor(expression);
        }
    }

    public static MemoryEditor RebuildPane
    {
        get
        {
            ExponentialFunction subtree = new(FileStream.ProcessOutline(1328660) != 0);
            ExponentialFunction target = subtree;
            double[] array = new double[FileStream.ProcessOutline(1328664)];
            array[FileStream.ProcessOutline(1328668)] = FileStream.AllocateMenu(1328672);
            array[FileStream.ProcessOutline(1328680)] = FileStream.AllocateMenu(1328684);
            target.AddPage = array;
            MenuDictionary expression = new()
            {
                SelectStore = DeploymentProvider.FindCondition(372713),
                DisableDisk = subtree
            };
            return new MemoryEditor(expression);
        }
    }

    public static MemoryEditor CopyEmulator
    {
        get
        {
            ExponentialFunction subtree = new(FileStream.ProcessOutline(1328692) != 0);
            ExponentialFunction target = subtree;
            double[] array = new double[FileStream.ProcessOutline(1328696)];
            array[FileStream.ProcessOutline(1328700)] = FileStream.AllocateMenu(1328704);
            array[FileStream.ProcessOutline(1328712)] = FileStream.AllocateMenu(1328716);
            target.AddPage = array;
            MenuDictionary expression = new()
            {
                SelectStore = DeploymentProvider.FindCondition(372740),
                DisableDisk = subtree
            };
            return new MemoryEditor(expression);
        }
    }

    public static MemoryEditor UnregisterRegistry
    {
        get
        {
            ExponentialFunction subtree = new(FileStream.ProcessOutline(1328724) != 0);
            ExponentialFunction target = subtree;
            double[] array = new double[FileStream.ProcessOutline(1328728)];
            array[FileStream.ProcessOutline(1328732)] = FileStream.AllocateMenu(1328736);
            array[FileStream.ProcessOutline(1328744)] = FileStream.AllocateMenu(1328748);
            target.AddPage = array;
            MenuDictionary expression = new()
            {
                SelectStore = DeploymentProvider.FindCondition(372767),
                DisableDisk = subtree
            };
            return new MemoryEditor(expression);
        }
    }

    public static MemoryEditor FormatMenuItem
    {
        get
        {
            ExponentialFunction subtree = new(FileStream.ProcessOutline(1328756) != 0);
            ExponentialFunction target = subtree;
            double[] array = new double[FileStream.ProcessOutline(1328760)];
            FileStream.GenerateLine(array, 1328764);
            target.AddPage = array;
            MenuDictionary expression = new()
            {
                SelectStore = DeploymentProvider.FindCondition(372794),
                DisableDisk = subtree
            };
            return new MemoryEditor(expression);
        }
    }

    public static MemoryEditor NavigateStore
    {
        get
        {
            ExponentialFunction subtree = new(FileStream.ProcessOutline(1328797) != 0);
            ExponentialFunction target = subtree;
            double[] array = new double[FileStream.ProcessOutline(1328801)];
            FileStream.GenerateLine(array, 1328805);
            target.AddPage = array;
            MenuDictionary expression = new()
            {
                SelectStore = DeploymentProvider.FindCondition(372821),
                DisableDisk = subtree
            };
            return new MemoryEditor(expression);
        }
    }

    public static MemoryEditor IncreaseNode
    {
        get
        {
            ExponentialFunction subtree = new(FileStream.ProcessOutline(1328838) != 0);
            ExponentialFunction target = subtree;
            double[] array = new double[FileStream.ProcessOutline(1328842)];
            FileStream.GenerateLine(array, 1328846);
            target.AddPage = array;
            MenuDictionary expression = new()
            {
                SelectStore = DeploymentProvider.FindCondition(372848),
                DisableDisk = subtree
            };
            return new MemoryEditor(expression);
        }
    }

    public static MemoryEditor PrintCondition
    {
        get
        {
            ExponentialFunction subtree = new(FileStream.ProcessOutline(1328879) != 0);
            ExponentialFunction target = subtree;
            double[] array = new double[FileStream.ProcessOutline(1328883)];
            FileStream.GenerateLine(array, 1328887);
            target.AddPage = array;
            MenuDictionary expression = new()
            {
                SelectStore = DeploymentProvider.FindCondition(372875),
                DisableDisk = subtree
            };
            return new MemoryEditor(expression);
        }
    }

    public static MemoryEditor BuildSolution
    {
        get
        {
            ExponentialFunction subtree = new(FileStream.ProcessOutline(1328920) != 0);
            ExponentialFunction target = subtree;
            double[] array = new double[FileStream.ProcessOutline(1328924)];
            array[FileStream.ProcessOutline(1328928)] = FileStream.AllocateMenu(1328932);
            array[FileStream.ProcessOutline(1328940)] = FileStream.AllocateMenu(1328944);
            target.AddPage = array;
            MenuDictionary expression = new()
            {
                SelectStore = DeploymentProvider.FindCondition(372902),
                DisableDisk = subtree
            };
            return new MemoryEditor(expression);
        }
    }

    public static MemoryEditor ExitPlugin
    {
        get
        {
            ExponentialFunction subtree = new(FileStream.ProcessOutline(1328952) != 0);
            ExponentialFunction target = subtree;
            double[] array = new double[FileStream.ProcessOutline(1328956)];
            array[FileStream.ProcessOutline(1328960)] = FileStream.AllocateMenu(1328964);
            array[FileStream.ProcessOutline(1328972)] = FileStream.AllocateMenu(1328976);
            target.AddPage = array;
            MenuDictionary expression = new()
            {
                SelectStore = DeploymentProvider.FindCondition(372929),
                DisableDisk = subtree
            };
            return new MemoryEditor(expression);
        }
    }

    public static MemoryEditor PublishFunction
    {
        get
        {
            ExponentialFunction subtree = new(FileStream.ProcessOutline(1328984) != 0);
            ExponentialFunction target = subtree;
            double[] array = new double[FileStream.ProcessOutline(1328988)];
            array[FileStream.ProcessOutline(1328992)] = FileStream.AllocateMenu(1328996);
            array[FileStream.ProcessOutline(1329004)] = FileStream.AllocateMenu(1329008);
            target.AddPage = array;
            MenuDictionary expression = new()
            {
                SelectStore = DeploymentProvider.FindCondition(372956),
                DisableDisk = subtree
            };
            return new MemoryEditor(expression);
        }
    }

    public static MemoryEditor BatchBuildPath
    {
        get
        {
            ExponentialFunction subtree = new(FileStream.ProcessOutline(1329016) != 0);
            ExponentialFunction target = subtree;
            double[] array = new double[FileStream.ProcessOutline(1329020)];
            array[FileStream.ProcessOutline(1329024)] = FileStream.AllocateMenu(1329028);
            array[FileStream.ProcessOutline(1329036)] = FileStream.AllocateMenu(1329040);
            target.AddPage = array;
            MenuDictionary expression = new()
            {
                SelectStore = DeploymentProvider.FindCondition(372983),
                DisableDisk = subtree
            };
            return new MemoryEditor(expression);
        }
    }

    public static MemoryEditor GenerateImage
    {
        get
        {
            ExponentialFunction subtree = new(FileStream.ProcessOutline(1329048) != 0);
            ExponentialFunction target = subtree;
            double[] array = new double[FileStream.ProcessOutline(1329052)];
            FileStream.GenerateLine(array, 1329056);
            target.AddPage = array;
            MenuDictionary expression = new()
            {
                SelectStore = DeploymentProvider.FindCondition(373010),
                DisableDisk = subtree
            };
            return new MemoryEditor(expression);
        }
    }

    public static MemoryEditor AllocateWindow
    {
        get
        {
            ExponentialFunction subtree = new(FileStream.ProcessOutline(1329089) != 0);
            ExponentialFunction target = subtree;
            double[] array = new double[FileStream.ProcessOutline(1329093)];
            FileStream.GenerateLine(array, 1329097);
            target.AddPage = array;
            MenuDictionary expression = new()
            {
                SelectStore = DeploymentProvider.FindCondition(373037),
                DisableDisk = subtree
            };
            return new MemoryEditor(expression);
        }
    }

    public static MemoryEditor FindStream
    {
        get
        {
            ExponentialFunction subtree = new(FileStream.ProcessOutline(1329130) != 0);
            ExponentialFunction target = subtree;
            double[] array = new double[FileStream.ProcessOutline(1329134)];
            FileStream.GenerateLine(array, 1329138);
            target.AddPage = array;
            MenuDictionary expression = new()
            {
                SelectStore = DeploymentProvider.FindCondition(373064),
                DisableDisk = subtree
            };
            return new MemoryEditor(expression);
        }
    }

    public static MemoryEditor ExitToolbar
    {
        get
        {
            ExponentialFunction subtree = new(FileStream.ProcessOutline(1329171) != 0);
            ExponentialFunction target = subtree;
            double[] array = new double[FileStream.ProcessOutline(1329175)];
            array[FileStream.ProcessOutline(1329179)] = FileStream.AllocateMenu(1329183);
            target.AddPage = array;
            MenuDictionary expression = new()
            {
                SelectStore = DeploymentProvider.FindCondition(373091),
                DisableDisk = subtree
            };
            return new MemoryEditor(expression);
        }
    }

    public static MemoryEditor QuoteMenu
    {
        get
        {
            ExponentialFunction subtree = new(FileStream.ProcessOutline(1329191) != 0);
            ExponentialFunction target = subtree;
            double[] array = new double[FileStream.ProcessOutline(1329195)];
            array[FileStream.ProcessOutline(1329199)] = FileStream.AllocateMenu(1329203);
            array[FileStream.ProcessOutline(1329211)] = FileStream.AllocateMenu(1329215);
            target.AddPage = array;
            MenuDictionary expression = new()
            {
                SelectStore = DeploymentProvider.FindCondition(373118),
                DisableDisk = subtree
            };
            return new MemoryEditor(expression);
        }
    }

    public static MemoryEditor IncreaseToolbox
    {
        get
        {
            ExponentialFunction subtree = new(FileStream.ProcessOutline(1329223) != 0);
            ExponentialFunction target = subtree;
            double[] array = new double[FileStream.ProcessOutline(1329227)];
            array[FileStream.ProcessOutline(1329231)] = FileStream.AllocateMenu(1329235);
            array[FileStream.ProcessOutline(1329243)] = FileStream.AllocateMenu(1329247);
            target.AddPage = array;
            MenuDictionary expression = new()
            {
                SelectStore = DeploymentProvider.FindCondition(373145),
                DisableDisk = subtree
            };
            return new MemoryEditor(expression);
        }
    }

    public static MemoryEditor CleanProject
    {
        get
        {
            ExponentialFunction subtree = new(FileStream.ProcessOutline(1329255) != 0);
            ExponentialFunction target = subtree;
            double[] array = new double[FileStream.ProcessOutline(1329259)];
            FileStream.GenerateLine(array, 1329263);
            target.AddPage = array;
            MenuDictionary expression = new()
            {
                SelectStore = DeploymentProvider.FindCondition(373172),
                DisableDisk = subtree
            };
            return new MemoryEditor(expression);
        }
    }

    public static MemoryEditor JoinStub
    {
        get
        {
            ExponentialFunction subtree = new(FileStream.ProcessOutline(1329296) != 0);
            ExponentialFunction target = subtree;
            double[] array = new double[FileStream.ProcessOutline(1329300)];
            FileStream.GenerateLine(array, 1329304);
            target.AddPage = array;
            MenuDictionary expression = new()
            {
                SelectStore = DeploymentProvider.FindCondition(373199),
                DisableDisk = subtree
            };
            return new MemoryEditor(expression);
        }
    }

    public static MemoryEditor DeleteNetwork
    {
        get
        {
            ExponentialFunction subtree = new(FileStream.ProcessOutline(1329337) != 0);
            ExponentialFunction target = subtree;
            double[] array = new double[FileStream.ProcessOutline(1329341)];
            FileStream.GenerateLine(array, 1329345);
            target.AddPage = array;
            MenuDictionary expression = new()
            {
                SelectStore = DeploymentProvider.FindCondition(373226),
                DisableDisk = subtree
            };
            return new MemoryEditor(expression);
        }
    }

    public static MemoryEditor EditSelection
    {
        get
        {
            ExponentialFunction subtree = new(FileStream.ProcessOutline(1329378) != 0);
            ExponentialFunction target = subtree;
            double[] array = new double[FileStream.ProcessOutline(1329382)];
            array[FileStream.ProcessOutline(1329386)] = FileStream.AllocateMenu(1329390);
            target.AddPage = array;
            MenuDictionary expression = new()
            {
                SelectStore = DeploymentProvider.FindCondition(373253),
                DisableDisk = subtree
            };
            return new MemoryEditor(expression);
        }
    }

    public static MemoryEditor CopyServer
    {
        get
        {
            ExponentialFunction subtree = new(FileStream.ProcessOutline(1329398) != 0);
            ExponentialFunction target = subtree;
            double[] array = new double[FileStream.ProcessOutline(1329402)];
            array[FileStream.ProcessOutline(1329406)] = FileStream.AllocateMenu(1329410);
            array[FileStream.ProcessOutline(1329418)] = FileStream.AllocateMenu(1329422);
            target.AddPage = array;
            MenuDictionary expression = new()
            {
                SelectStore = DeploymentProvider.FindCondition(373280),
                DisableDisk = subtree
            };
            return new MemoryEditor(expression);
        }
    }

    public static MemoryEditor EditAction
    {
        get
        {
            ExponentialFunction subtree = new(FileStream.ProcessOutline(1329430) != 0);
            ExponentialFunction target = subtree;
            double[] array = new double[FileStream.ProcessOutline(1329434)];
            array[FileStream.ProcessOutline(1329438)] = FileStream.AllocateMenu(1329442);
            array[FileStream.ProcessOutline(1329450)] = FileStream.AllocateMenu(1329454);
            target.AddPage = array;
            MenuDictionary expression = new()
            {
                SelectStore = DeploymentProvider.FindCondition(373307),
                DisableDisk = subtree
            };
            return new MemoryEditor(expression);
        }
    }

    public static MemoryEditor ViewPlugin
    {
        get
        {
            ExponentialFunction subtree = new(FileStream.ProcessOutline(1329462) != 0);
            ExponentialFunction target = subtree;
            double[] array = new double[FileStream.ProcessOutline(1329466)];
            array[FileStream.ProcessOutline(1329470)] = FileStream.AllocateMenu(1329474);
            target.AddPage = array;
            MenuDictionary expression = new()
            {
                SelectStore = DeploymentProvider.FindCondition(373334),
                DisableDisk = subtree
            };
            return new MemoryEditor(expression);
        }
    }

    public static MemoryEditor CloseStub
    {
        get
        {
            ExponentialFunction subtree = new(FileStream.ProcessOutline(1329482) != 0);
            ExponentialFunction target = subtree;
            double[] array = new double[FileStream.ProcessOutline(1329486)];
            FileStream.GenerateLine(array, 1329490);
            target.AddPage = array;
            MenuDictionary expression = new()
            {
                SelectStore = DeploymentProvider.FindCondition(373361),
                DisableDisk = subtree
            };
            return new MemoryEditor(expression);
        }
    }

    public static MemoryEditor SearchSymbol
    {
        get
        {
            ExponentialFunction subtree = new(FileStream.ProcessOutline(1329523) != 0);
            ExponentialFunction target = subtree;
            double[] array = new double[FileStream.ProcessOutline(1329527)];
            FileStream.GenerateLine(array, 1329531);
            target.AddPage = array;
            MenuDictionary expression = new()
            {
                SelectStore = DeploymentProvider.FindCondition(373388),
                DisableDisk = subtree
            };
            return new MemoryEditor(expression);
        }
    }

    public static MemoryEditor SortSolution
    {
        get
        {
            ExponentialFunction subtree = new(FileStream.ProcessOutline(1329564) != 0);
            ExponentialFunction target = subtree;
            double[] array = new double[FileStream.ProcessOutline(1329568)];
            FileStream.GenerateLine(array, 1329572);
            target.AddPage = array;
            MenuDictionary expression = new()
            {
                SelectStore = DeploymentProvider.FindCondition(373415),
                DisableDisk = subtree
            };
            return new MemoryEditor(expression);
        }
    }

    public static MemoryEditor EnableImage
    {
        get
        {
            ExponentialFunction subtree = new(FileStream.ProcessOutline(1329605) != 0);
            ExponentialFunction target = subtree;
            double[] array = new double[FileStream.ProcessOutline(1329609)];
            array[FileStream.ProcessOutline(1329613)] = FileStream.AllocateMenu(1329617);
            target.AddPage = array;
            MenuDictionary expression = new()
            {
                SelectStore = DeploymentProvider.FindCondition(373442),
                DisableDisk = subtree
            };
            return new MemoryEditor(expression);
        }
    }

    public static MemoryEditor AllocateStream
    {
        get
        {
            ExponentialFunction subtree = new(FileStream.ProcessOutline(1329625) != 0);
            ExponentialFunction target = subtree;
            double[] array = new double[FileStream.ProcessOutline(1329629)];
            array[FileStream.ProcessOutline(1329633)] = FileStream.AllocateMenu(1329637);
            array[FileStream.ProcessOutline(1329645)] = FileStream.AllocateMenu(1329649);
            target.AddPage = array;
            MenuDictionary expression = new()
            {
                SelectStore = DeploymentProvider.FindCondition(373469),
                DisableDisk = subtree
            };
            return new MemoryEditor(expression);
        }
    }

    public static MemoryEditor EditNode
    {
        get
        {
            ExponentialFunction subtree = new(FileStream.ProcessOutline(1329657) != 0);
            ExponentialFunction target = subtree;
            double[] array = new double[FileStream.ProcessOutline(1329661)];
            array[FileStream.ProcessOutline(1329665)] = FileStream.AllocateMenu(1329669);
            array[FileStream.ProcessOutline(1329677)] = FileStream.AllocateMenu(1329681);
            target.AddPage = array;
            MenuDictionary expression = new()
            {
                SelectStore = DeploymentProvider.FindCondition(373496),
                DisableDisk = subtree
            };
            return new MemoryEditor(expression);
        }
    }

    public static MemoryEditor SelectProcess
    {
        get
        {
            ExponentialFunction subtree = new(FileStream.ProcessOutline(1329689) != 0);
            ExponentialFunction target = subtree;
            double[] array = new double[FileStream.ProcessOutline(1329693)];
            array[FileStream.ProcessOutline(1329697)] = FileStream.AllocateMenu(1329701);
            array[FileStream.ProcessOutline(1329709)] = FileStream.AllocateMenu(1329713);
            target.AddPage = array;
            MenuDictionary expression = new()
            {
                SelectStore = DeploymentProvider.FindCondition(373523),
                DisableDisk = subtree
            };
            return new MemoryEditor(expression);
        }
    }
}
