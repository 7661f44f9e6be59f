-- Own sample phrases (016): the template ex of the tables A and B.
create table ex (sno number, sco number, syoung text, sdan text, snae text, snaea text, snaeb text, snaec text);
