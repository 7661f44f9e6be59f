-- Subject samples (016): the template ex.
create table ex (sno number, sgno text, sdan text, ssub text, sgs text, sgt text, sjun text, stjun text, scs text, sct text, sil text, sp_t text, sp1 text, sp2 text, sp3 text, sp_i number, ayoung text, aweekt text, h text, sno2 number);
