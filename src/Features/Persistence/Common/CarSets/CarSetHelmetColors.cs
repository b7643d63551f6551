/*
 * Holds the helmet colours for one driver as 15 bytes: one per stripe, plus visor and visor
 * surround. CarSetSaver builds it with Mapper.MapCarSetHelmetColors and stores it in
 * CarSetDriver.HelmetColors before serialization.
 */
namespace ArgEditor.Features.Persistence.Common.CarSets
{
    public class CarSetHelmetColors
    {
        public byte Stripe1 { get; set; }
        public byte Stripe2 { get; set; }
        public byte Stripe3 { get; set; }
        public byte Stripe4 { get; set; }
        public byte Stripe5 { get; set; }
        public byte Stripe6 { get; set; }
        public byte Stripe7 { get; set; }

        public byte Stripe8 { get; set; }
        public byte Stripe9 { get; set; }
        public byte Stripe10 { get; set; }
        public byte Stripe11 { get; set; }
        public byte Stripe12 { get; set; }
        public byte Stripe13 { get; set; }
        public byte Visor { get; set; }
        public byte VisorSurround { get; set; }
    }
}
