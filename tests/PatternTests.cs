/*
 * Checks small examples of classic design patterns, each built directly from its classes with no
 * engine time involved. Most tests run code that prints and pass it to Printed, statically
 * imported from TestHost, which returns the printed lines in order for comparison with the
 * expected text. Every test calls TestHost.Fresh first, so singletons and collected output from an
 * earlier test do not carry over.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using valneza.com;
using Xunit;
using static TestHost;

public class PatternTests
{
    [Fact]
    public void SimpleFactoryMapsTheGivenNamesToItsTypes()
    {
        TestHost.Fresh();
        // The factory recognises only the names given to its constructor.
        var factory = new CarSimpleFactoryPattern("audi", "byd", "bmw");
        Assert.IsType<Byd>(factory.CreateChild("byd"));
        // Names are matched case-sensitively: "Bmw" was not registered, so no object comes back.
        Assert.Null(factory.CreateChild("Bmw"));
        Assert.Equal(new[] { "Bmw" }, Printed(() => factory.CreateChild("bmw").PrintName()));
    }

    [Fact]
    public void FactoryMethodMakesItsFixedProduct()
    {
        TestHost.Fresh();
        FactoryMethodPattern<Fruit> factory = new BananadFactoryMethod();
        Assert.Equal(new[] { "Banana" }, Printed(() => factory.CreateChild().PrintName()));
    }

    [Fact]
    public void AbstractFactoryMakesAPairFromOneRegion()
    {
        TestHost.Fresh();
        AbstractFactoryPattern<YaBo, YaJia> factory = new NanjingGongChang();
        Assert.Equal(new[] { "南京的鸭脖", "南京的鸭架" }, Printed(() =>
        {
            // Both products come from one factory, so each line shows the same region.
            factory.CreateChild1().Print();
            factory.CreateChild2().Print();
        }));
    }

    [Fact]
    public void DirectorBuildsThePartsInOrder()
    {
        TestHost.Fresh();
        var builder = new ComputerBuilder2();
        // The director drives the builder's steps; the builder keeps the result, which GetThing
        // returns afterwards.
        new ComputerDirector().DirectorBuildThing(builder);
        // ShowParts prints a start line, the parts in the order the director added them, and an
        // end line.
        Assert.Equal(new[] { "事物开始组装", "cpu2组件组装好了", "board2组件组装好了", "事物组装好了" }, Printed(builder.GetThing().ShowParts));
    }

    [Fact]
    public void ShallowCopySharesTheDogAndXmlDeepCopyDoesNot()
    {
        TestHost.Fresh();
        var monkey = new TestMonkey("kong", 3);
        TestMonkey shallow = monkey.ShallowCopy();
        // Both copies are taken before the dog is renamed, so only a copy that shares the
        // reference would see "jobs".
        TestMonkey deep = monkey.XmlDeepCopy(monkey);
        monkey.bill.name = "jobs";
        Assert.Same(monkey.bill, shallow.bill);
        Assert.Equal(("kong", 3), (deep.name, deep.age));
        // The deep copy still prints the original dog's name and age, so its bill is a separate
        // object.
        Assert.Equal(new[] { "billgate  33" }, Printed(deep.PrintBill));
    }

    [Fact]
    public void SingletonGivesEveryThreadTheSameBill()
    {
        TestHost.Fresh();
        var seen = new Bill[16];
        // Sixteen parallel iterations read Instance concurrently; each must get the same object.
        Parallel.For(0, seen.Length, i => seen[i] = Bill.Instance);
        Assert.All(seen, bill => Assert.Same(Bill.Instance, bill));
        Assert.Equal(5, Bill.Instance.Sk);
    }

    [Fact]
    public void AdapterForwardsRequestToTheAdaptee()
    {
        TestHost.Fresh();
        Target target = new PowerAdapter();
        Assert.Equal(new[] { "SpecificRequest" }, Printed(target.Request));
    }

    [Fact]
    public void BridgeForwardsToTheRealizeSet()
    {
        TestHost.Fresh();
        // The control keeps no behaviour of its own: each call is forwarded to the Realize object
        // set in the initializer.
        AbstractClass control = new JutiControl { Realize = new ChangHong() };
        Assert.Equal(new[] { "长虹电视机已经关闭了了", "长虹电视机已经打开了" }, Printed(() =>
        {
            // Each abstract function prints exactly one line from the realize object, in the order
            // called.
            control.AbstractFunction1();
            control.AbstractFunction2();
        }));
    }

    [Fact]
    public void CompositeLogsTheTreeDepthFirstAndLeavesIgnoreChildren()
    {
        TestHost.Fresh();
        var root = new StrComposite("root");
        var branch = new StrComposite("branch");
        var first = new StrLear("a");
        var leaf = new StrLear("c");
        root.Add(first);
        root.Add(branch);
        root.Add(leaf);
        branch.Add(new StrLear("b"));
        // Adding to a leaf is ignored, so "c" gets no children and GetChild on it returns null.
        leaf.Add(branch);
        // After "a" is removed, the branch moves up to index 0.
        root.Remove(first);
        Assert.Same(branch, root.GetChild(0));
        Assert.Null(leaf.GetChild(0));
        // Operation prints each node before its children, depth first: root, branch, b inside the
        // branch, then c.
        Assert.Equal(new[] { "Composite[root]", "Composite[branch]", "Leaf[b]", "Leaf[c]" }, Printed(root.Operation));
    }

    [Fact]
    public void DecoratorsRunTheWrappedPhoneFirst()
    {
        TestHost.Fresh();
        // Built from the outside in, yet the wrapped phone prints first, and each decorator adds
        // its line after the one it wraps.
        valneza.com.Component phone = new Accessories(new Sticker(new ApplePhone()));
        Assert.Equal(new[] { "开始执行具体的对象-苹果手机", "手机有了模了", "手机有了挂件了" }, Printed(phone.Function1));
    }

    [Fact]
    public void FacadeRunsBothSubsystemsInTheGivenOrder()
    {
        TestHost.Fresh();
        // The output follows the constructor argument order, System2 then System1, not the class
        // numbers.
        Appearance facade = new JutiAppearance(new System2(), new System1());
        Assert.Equal(new[] { "system2", "system1" }, Printed(facade.FunctionBig1));
    }

    [Fact]
    public void FlyweightFactorySharesOneObjectPerKey()
    {
        TestHost.Fresh();
        var factory = new FlyweightFactorStr();
        // The shared part for key "k" is set by the first call; the second call's "other" is
        // ignored because the key already exists.
        var one = factory.GetUnsharedFlyweight("k", "shared", "one");
        var two = factory.GetUnsharedFlyweight("k", "other", "two");
        // Each unshared call returns a new wrapper, even with the same key.
        Assert.NotSame(one, two);
        // GetFlyweight returns the stored object for a key whatever its second argument is.
        Assert.Same(factory.GetFlyweight("k", "x"), factory.GetFlyweight("k", "y"));
        Assert.Equal(new[]
        {
            "UnsharedCoincreteFlyweight.Content[one]包含了: shared",
            "UnsharedCoincreteFlyweight.Content[two]包含了: shared",
            "UnsharedCoincreteFlyweight.Content[alone]",
            "ConcreteFlyweight.Content[shared]",
        }, Printed(() =>
        {
            one.Operator();
            two.Operator();
            // The one-argument overload makes an unshared flyweight with no shared part, so its
            // line has no suffix.
            factory.GetUnsharedFlyweight("alone").Operator();
            // A null second argument still finds the "k" entry, whose content is "shared".
            factory.GetFlyweight("k", null).Operator();
        }));
    }

    [Fact]
    public void ProxyReachesTheRealSubjectOnlyWhenConnected()
    {
        TestHost.Fresh();
        var proxy = new RealProxy();
        // The first request, made while disconnected, prints only the proxy's line; once
        // ConnectRemote is set, the request reaches the real subject.
        Assert.Equal(new[] { "Proxy.Request", "RealSubjectRequest" }, Printed(() =>
        {
            proxy.Request();
            proxy.ConnectRemote = true;
            proxy.Request();
        }));
    }

    [Fact]
    public void ChainPassesARequestToTheFirstPrincipalWhoseRangeHoldsIt()
    {
        TestHost.Fresh();
        // The first principal handles requests up to 10 and the second up to 20; the null
        // successor ends the chain.
        IPrincipal<int> chain = new JutiPrinicipal(10, new JutiPrinicipal2(20, null));
        Assert.Equal(new[] { "JutiPrinicipal处理", "JutiPrinicipal2处理" }, Printed(() =>
        {
            // 10 is handled by the first, so its bound is inclusive; 15 goes on to the second; 25
            // is beyond both and prints nothing.
            chain.Request(10);
            chain.Request(15);
            chain.Request(25);
        }));
    }

    [Fact]
    public void InvokerRunsEachAddedCommandOnceOnItsReceiver()
    {
        TestHost.Fresh();
        Invoker invoker = new RealInvoker();
        invoker.AddCommand(new ConcreteConmand1("fire", new Receiver1()));
        invoker.AddCommand(new ConcreteConmand2("stop", new Receiver2()));
        Assert.Equal(new[] { "Receiverl.Action:Command[fire]", "Receiver2.Action:Command[stop]" }, Printed(() =>
        {
            // The first call runs both queued commands in the order added; the second prints
            // nothing, so each command runs only once.
            invoker.ExecuteCommand();
            invoker.ExecuteCommand();
        }));
    }

    [Fact]
    public void IteratorWalksTheListInForeachAndStopsAtTheEnd()
    {
        TestHost.Fresh();
        var list = new ConcreteList<string>();
        list.collection.AddRange(new[] { "a", "b", "c" });
        var seen = new List<object>();
        foreach (object item in list)
        {
            seen.Add(item);
            // The count guard stops the loop if the enumerator never finished; with three items it
            // never triggers.
            if (seen.Count > 3) break;
        }
        Assert.Equal(new object[] { "a", "b", "c" }, seen);
        var iterator = (ConcreteIterator<string>)list.GetEnumerator();
        while (iterator.MoveNext()) { }
        // Once past the end, MoveNext keeps returning false.
        Assert.False(iterator.MoveNext());
        // Reset puts the cursor back before the first item, so the next MoveNext lands on "a".
        iterator.Reset();
        Assert.True(iterator.MoveNext());
        Assert.Equal("a", iterator.Current);
    }

    [Fact]
    public void MediatorMovesCountsBetweenTheTwoSystems()
    {
        TestHost.Fresh();
        var a = new ParterA();
        var b = new ParterB();
        Mediator mediator = new RealMediator(a, b);
        // The change is added to the caller and subtracted from the other side: a = 5, b = −5,
        // then b −5 + 2 = −3 and a 5 − 2 = 3.
        a.ChangeCount(5, mediator);
        b.ChangeCount(2, mediator);
        Assert.Equal((3, -3), (a.count, b.count));
    }

    [Fact]
    public void MementoRestoresADeepCopyOfTheSaveMapping()
    {
        TestHost.Fresh();
        var mapping = new SaveMapping { LanguageKey = 4 };
        mapping.GoldCoin.Value = 120;
        mapping.assistantWeapons[2].FirePower.Value = 9;
        var initiator = new SavaMappingInitator(mapping);
        var caretaker = new ShijiCaretaker();
        caretaker.MemoryDic["save"] = new ContactMemento<SaveMapping2>(new SaveMapping2 { age = 3, kk = new[] { 1.5, 2 } });

        // The memento is taken before the mapping is changed, so its values are 120 coins, fire
        // power 9 and language 4.
        ContactMemento<SaveMapping> memento = initiator.CreateMemento();
        mapping.GoldCoin.Value = 0;
        mapping.assistantWeapons[2].FirePower.Value = 1;
        mapping.LanguageKey = 2;
        initiator.RestoreMemento(memento);

        SaveMapping restored = initiator.SaveMapping;
        // Restoring builds a new mapping, distinct from both the live one and the one in the
        // memento.
        Assert.NotSame(mapping, restored);
        Assert.NotSame(memento.Back, restored);
        // All eight assistant-weapon entries come through the copy, with nested values kept.
        Assert.Equal((120L, 9, 8), (restored.GoldCoin.Value, restored.assistantWeapons[2].FirePower.Value, restored.assistantWeapons.Length));
        Assert.Equal(new[] { "4" }, Printed(initiator.Show));
        // XmlDeepCopy works on another mapping type too, keeping an int and a double array.
        SaveMapping2 kept = initiator.XmlDeepCopy(caretaker.MemoryDic["save"]).Back;
        Assert.Equal(3, kept.age);
        Assert.Equal(new[] { 1.5, 2 }, kept.kk);
    }

    [Fact]
    public void ObserversHearTheNewStateUntilDetached()
    {
        TestHost.Fresh();
        var subject = new ConcreteSubject();
        var first = new ConcreteObserver1(subject);
        var second = new ConcreteObserver2(subject);
        subject.Attach(first);
        subject.Attach(second);
        // Only ConcreteObserver2 prints when notified; ConcreteObserver1 keeps the state silently
        // until ShowState.
        Assert.Equal(new[] { "ConcreteObserver2on", "ConcreteObserver1off" }, Printed(() =>
        {
            subject.SetState("on");
            // After detaching, the second observer gets no "off", so no second line of its own
            // appears.
            subject.Detach(second);
            subject.SetState("off");
            first.ShowState();
        }));
    }

    [Fact]
    public void OwnerCalculatesWithTheCurrentStrategy()
    {
        TestHost.Fresh();
        var owner = new JutiStOwned(new Stragety1());
        Assert.Equal(3, owner.Calculate(10));
        // The strategy field can be swapped on the same owner, and the next Calculate uses the new
        // one.
        owner.currentStragety = new Stragety2();
        Assert.Equal(2, owner.Calculate(10));
    }

    [Fact]
    public void TemplateMethodRunsItsStepsInOrder()
    {
        TestHost.Fresh();
        Assert.Equal(new[] { "放油", "放菜" }, Printed(new ChaoCaiTemplate().TemplateMethod));
    }

    [Fact]
    public void VisitorPrintsEveryElementOfTheGather()
    {
        TestHost.Fresh();
        var visitor = new DayingVisitor();
        var gather = new JutiElemntGather();
        // The gather holds four elements, and each prints "A" when visited.
        Assert.Equal(new[] { "A", "A", "A", "A" }, Printed(() => gather.GetElemens.ForEach(element => element.Accept(visitor))));
    }
}
