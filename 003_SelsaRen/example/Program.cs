using System;
using System.Threading;
using SelsaRen.Common;

// A producer thread hands ten records through a Separate1on1BoundedBuffer of size 4
// to a consumer thread, which prints each record it takes and then the end.
static class Program
{
    static void Main()
    {
        var buffer = new Separate1on1BoundedBuffer<string>(4);

        var producer = new Thread(() =>
        {
            var p = buffer.GetProducerSingleton();
            for (int i = 1; i <= 10; i++)
                p.Enqueue("record " + i);
            p.EnqueueEnd();
        });

        var consumer = new Thread(() =>
        {
            foreach (string record in buffer.GetConsumerSingleton())
                Console.WriteLine("consumed " + record);
            Console.WriteLine("end");
        });

        producer.Start();
        consumer.Start();
        producer.Join();
        consumer.Join();
    }
}
